/*
 * Collection of exclude entries parsed from configuration; it creates an ExcludeConfigElement for
 * each child and keys it by its pattern text, so entries are told apart only by their pattern.
 */
using System.Configuration;

namespace Seldelor.Config
{
    internal class ExcludesConfigElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ExcludeConfigElement();
        }
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ExcludeConfigElement) element).AbsolutePathPattern;
        }
    }
}
