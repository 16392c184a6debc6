/*
 * Compression settings as code sees them: the exclusion patterns for request paths.
 */
using System.Collections.Generic;

namespace Seldelor.Config
{
	internal interface ICompressionOptions
	{
		IEnumerable<string> ExclusionPatterns { get; }
	}
}
