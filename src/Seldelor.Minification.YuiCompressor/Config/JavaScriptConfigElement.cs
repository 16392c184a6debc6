/*
 * Binds the attributes of the javascript configuration element to typed properties, each optional
 * with a default. Encoding and culture are stored as strings. The explicit IJavaScriptOptions
 * members convert them to Encoding and CultureInfo objects on first access and cache the results
 * in private fields for later calls.
 */
using System.Configuration;
using System.Globalization;
using System.Text;

namespace Seldelor.Minification.YuiCompressor.Config
{
    internal class JavaScriptConfigElement : ConfigurationElement, IJavaScriptOptions
    {
        [ConfigurationProperty(@"isVerboseLogging", IsRequired = false, DefaultValue = true)]
        public bool VerboseLogging
        {
            get { return (bool)this[@"isVerboseLogging"]; }
        }

        [ConfigurationProperty(@"isObfuscateJavascript", IsRequired = false, DefaultValue = true)]
        public bool ObfuscateJavascript
        {
            get { return (bool)this[@"isObfuscateJavascript"]; }
        }

        [ConfigurationProperty(@"preserveAllSemicolons", IsRequired = false, DefaultValue = false)]
        public bool PreserveAllSemicolons
        {
            get { return (bool)this[@"preserveAllSemicolons"]; }
        }

        [ConfigurationProperty(@"disableOptimizations", IsRequired = false, DefaultValue = false)]
        public bool DisableOptimizations
        {
            get { return (bool)this[@"disableOptimizations"]; }
        }

        [ConfigurationProperty(@"lineBreakPosition", IsRequired = false, DefaultValue = -1)]
        public int LineBreakPosition
        {
            get { return (int)this[@"lineBreakPosition"]; }
        }

        /// <summary>
        /// When the attribute is not set, this yields null or an empty string, and the explicit
        /// Encoding member treats either as Encoding.Default.
        /// </summary>
        [ConfigurationProperty(@"encoding", IsRequired = false, DefaultValue = null)]
        public string ContentEncoding
        {
            get { return (string)this["encoding"]; }
        }

        /// <summary>
        /// The value must be a name that CultureInfo.GetCultureInfo accepts. An unknown name only
        /// throws when the explicit ThreadCulture member first reads it.
        /// </summary>
        [ConfigurationProperty(@"threadCulture", IsRequired = false, DefaultValue = @"en-GB")]
        public string ThreadCulture
        {
            get { return (string) this[@"threadCulture"]; }
        }

        [ConfigurationProperty(@"isEvalIgnored", IsRequired = false, DefaultValue = false)]
        public bool IgnoreEval
        {
            get { return (bool) this[@"isEvalIgnored"]; }
        }

        private Encoding _encoding;
        Encoding IJavaScriptOptions.Encoding
        {
            get
            {
                // The encoding is resolved on first read and cached in _encoding. A null or empty
                // name gives Encoding.Default. Any other name is passed to Encoding.GetEncoding,
                // which throws if it does not recognise the name.
                return _encoding ?? (_encoding = string.IsNullOrEmpty(ContentEncoding) ? Encoding.Default : Encoding.GetEncoding(ContentEncoding));
            }
        }

        private CultureInfo _threadCulture;
        CultureInfo IJavaScriptOptions.ThreadCulture
        {
            get
            {
                // Works the same way as the Encoding member: GetCultureInfo resolves the
                // configured name ("en-GB" when unset) on the first read, and later reads return
                // the cached object.
                return _threadCulture ?? (_threadCulture = CultureInfo.GetCultureInfo(ThreadCulture));
            }
        }
    }
}
