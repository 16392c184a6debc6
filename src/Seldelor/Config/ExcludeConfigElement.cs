/*
 * One exclude entry holding its required absolutePathPattern attribute, which also serves as its
 * collection key.
 */
using System.Configuration;

namespace Seldelor.Config
{
	internal class ExcludeConfigElement : ConfigurationElement
	{
		[ConfigurationProperty("absolutePathPattern", IsRequired = true)]
		public string AbsolutePathPattern
		{
			get { return (string) this["absolutePathPattern"]; }
		}
	}
}
