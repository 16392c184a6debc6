/*
 * Reads the application's "seldelor.msAjaxMinifier" configuration section once and exposes its css
 * and javascript elements as read-only option sets. The minifier constructors read Instance, take
 * the element for their language and copy its values into the Ajax Minifier settings objects. Any
 * attribute left out of the config file, or the whole section if it is missing, falls back to the
 * DefaultValue declared on its property.
 */
using System.Configuration;
using Microsoft.Ajax.Utilities;

namespace Seldelor.Minification.MsAjaxMinifier.Config
{
    /// <summary>
    /// Narrow view of the section, so callers see only the two option interfaces and not the
    /// ConfigurationSection machinery.
    /// </summary>
    internal interface IConfigSectionHandler
    {
        ICssOptions Css { get; }
        IJavaScriptOptions JavaScript { get; }
    }

    internal sealed class ConfigSectionHandler : ConfigurationSection, IConfigSectionHandler
    {
        /// <summary>
        /// Built once, when the type is first used. GetSection returns null when the section is not
        /// declared, so a fresh ConfigSectionHandler stands in and every property yields its
        /// declared default. If the name is registered with a different section type, the cast
        /// throws, and that surfaces as a TypeInitializationException.
        /// </summary>
        public static readonly IConfigSectionHandler Instance
            = (IConfigSectionHandler)ConfigurationManager.GetSection("seldelor.msAjaxMinifier")
              ?? new ConfigSectionHandler();

        /// <summary>
        /// The public properties keep the concrete element types because the configuration system
        /// builds each child element from the declared property type.
        /// </summary>
        [ConfigurationProperty("css", IsRequired = false)]
        public CssConfigElement Css { get { return (CssConfigElement)this["css"]; } }

        [ConfigurationProperty("javascript", IsRequired = false)]
        public JavaScriptConfigElement JavaScript { get { return (JavaScriptConfigElement)this["javascript"]; } }

        /// <summary>
        /// Explicit implementations hand the concrete elements out through the interfaces, because
        /// the public properties return element types rather than the interface types.
        /// </summary>
        ICssOptions IConfigSectionHandler.Css { get { return Css; } }

        IJavaScriptOptions IConfigSectionHandler.JavaScript { get { return JavaScript; } }
    }

    /// <summary>
    /// Enum-typed attributes declare their defaults as strings, which the configuration system
    /// converts to the enum when the attribute is absent. A value in the file that names no enum
    /// member fails with a configuration error.
    /// </summary>
    internal class CssConfigElement : ConfigurationElement, ICssOptions
    {
        [ConfigurationProperty("colorNames", DefaultValue = "Strict", IsRequired = false)]
        public CssColor ColorNames { get { return (CssColor)this["colorNames"]; } }

        [ConfigurationProperty("commentMode", DefaultValue = "None", IsRequired = false)]
        public CssComment CommentMode { get { return (CssComment)this["commentMode"]; } }

        [ConfigurationProperty("expandOutput", DefaultValue = false, IsRequired = false)]
        public bool ExpandOutput { get { return (bool)this["expandOutput"]; } }

        [ConfigurationProperty("indentSpaces", DefaultValue = 4, IsRequired = false)]
        public int IndentSpaces { get { return (int)this["indentSpaces"]; } }

        [ConfigurationProperty("severity", DefaultValue = 1, IsRequired = false)]
        public int Severity { get { return (int)this["severity"]; } }

        [ConfigurationProperty("termSemicolons", DefaultValue = false, IsRequired = false)]
        public bool TermSemicolons { get { return (bool)this["termSemicolons"]; } }
    }

    /// <summary>
    /// Getters read through the indexer by attribute name, so each string must match the name in
    /// its ConfigurationProperty attribute.
    /// </summary>
    internal class JavaScriptConfigElement : ConfigurationElement, IJavaScriptOptions
    {
        [ConfigurationProperty("collapseToLiteral", DefaultValue = true, IsRequired = false)]
        public bool CollapseToLiteral { get { return (bool)this["collapseToLiteral"]; } }

        [ConfigurationProperty("combineDuplicateLiterals", DefaultValue = false, IsRequired = false)]
        public bool CombineDuplicateLiterals { get { return (bool)this["combineDuplicateLiterals"]; } }

        [ConfigurationProperty("evalTreatment", DefaultValue = "Ignore", IsRequired = false)]
        public EvalTreatment EvalTreatment { get { return (EvalTreatment)this["evalTreatment"]; } }

        [ConfigurationProperty("indentSize", DefaultValue = 4, IsRequired = false)]
        public int IndentSize { get { return (int)this["indentSize"]; } }

        /// <summary>
        /// The default is given as the string "true" and is converted to bool like any other
        /// attribute text.
        /// </summary>
        [ConfigurationProperty("inlineSafeStrings", DefaultValue = "true", IsRequired = false)]
        public bool InlineSafeStrings { get { return (bool)this["inlineSafeStrings"]; } }

        [ConfigurationProperty("localRenaming", DefaultValue = "CrunchAll", IsRequired = false)]
        public LocalRenaming LocalRenaming { get { return (LocalRenaming)this["localRenaming"]; } }

        [ConfigurationProperty("macSafariQuirks", DefaultValue = true, IsRequired = false)]
        public bool MacSafariQuirks { get { return (bool)this["macSafariQuirks"]; } }

        [ConfigurationProperty("minifyCode", DefaultValue = true, IsRequired = false)]
        public bool MinifyCode { get { return (bool)this["minifyCode"]; } }

        [ConfigurationProperty("outputMode", DefaultValue = "SingleLine", IsRequired = false)]
        public OutputMode OutputMode { get { return (OutputMode)this["outputMode"]; } }

        [ConfigurationProperty("preserveFunctionNames", DefaultValue = false, IsRequired = false)]
        public bool PreserveFunctionNames { get { return (bool)this["preserveFunctionNames"]; } }

        [ConfigurationProperty("removeFunctionExpressionNames", DefaultValue = true, IsRequired = false)]
        public bool RemoveFunctionExpressionNames { get { return (bool)this["removeFunctionExpressionNames"]; } }

        [ConfigurationProperty("removeUnneededCode", DefaultValue = true, IsRequired = false)]
        public bool RemoveUnneededCode { get { return (bool)this["removeUnneededCode"]; } }

        [ConfigurationProperty("stripDebugStatements", DefaultValue = true, IsRequired = false)]
        public bool StripDebugStatements { get { return (bool)this["stripDebugStatements"]; } }
    }
}
