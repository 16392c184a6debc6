using System;
using Seldelor.Resources;

namespace Seldelor.Resources.Definitions
{
    internal interface INamingRule
    {
        /// <summary>
        /// Get the regular expression pattern of the rule.
        /// </summary>
        string Pattern { get; }

        /// <summary>
        /// Check if rule applies on a given name.
        /// </summary>
        /// <param name="name">String to check for name rule conformance.</param>
        /// <returns>true if name is valid xml idenitifier, false otherwise.</returns>
        bool IsSatisfiedBy(string name);
    }

    internal static class NamingPattern
    {
        /// <summary>
        /// Must start with a letter; later characters may include underscore, digit, hyphen and
        /// dot.
        /// </summary>
        public const string HtmlIdAttribute = @"^[a-zA-Z]+[_a-zA-Z0-9-\.]*$";
        /// <summary>
        /// Same as the id pattern but without dots.
        /// </summary>
        public const string CssClass = @"^[a-zA-Z]+[_a-zA-Z0-9-]*$";
    }
}
