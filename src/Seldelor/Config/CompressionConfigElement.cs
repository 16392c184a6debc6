/*
 * Configuration element holding an optional list of path exclusion patterns for compression.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Seldelor.Config
{
	internal class CompressionConfigElement : ConfigurationElement, ICompressionOptions
	{
		[ConfigurationProperty("excludes", IsRequired = false)]
		public ExcludesConfigElementCollection Excludes
		{
			get { return (ExcludesConfigElementCollection) this["excludes"]; }
		}

		IEnumerable<string> ICompressionOptions.ExclusionPatterns
		{
			// Evaluated lazily, so each enumeration reads the collection afresh and yields every
			// exclude entry's pattern.
			get { return Excludes.OfType<ExcludeConfigElement>().Select(item => item.AbsolutePathPattern); }
		}
	}
}
