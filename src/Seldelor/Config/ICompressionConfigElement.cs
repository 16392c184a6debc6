/*
 * Declares an interface that exposes a read-only sequence of exclusion pattern strings.
 */
using System;
using System.Collections.Generic;

namespace Seldelor.Config
{
    interface ICompressionConfigElement
    {
        IEnumerable<String> ExclusionPatterns { get; }
    }
}
