/*
 * Disposable description of a named sprite with a width, a height and a list of positioned images.
 */
using System;
using System.Collections.Generic;

namespace Seldelor.Resources.Combiners
{
    internal interface ISpriteLayout : IDisposable
    {
        string Name { get; }
        int Width { get; }
        int Height { get; }
        IList<ISpritePosition> Images { get; }
    }
}
