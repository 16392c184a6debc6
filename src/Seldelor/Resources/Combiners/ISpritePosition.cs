/*
 * Disposable pairing of an Image with its Rectangle and a name.
 */
using System;
using System.Drawing;

namespace Seldelor.Resources.Combiners
{
    internal interface ISpritePosition : IDisposable
    {
        Rectangle Position { get; }

        Image Image { get; }

        string Name { get; }
    }
}
