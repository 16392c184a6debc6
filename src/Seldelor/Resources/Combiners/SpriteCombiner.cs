/*
 * Builds a sprite by drawing each image of a layout onto one bitmap at its laid-out position and
 * saving that bitmap as bytes in the chosen image format. BuildResource first checks that the
 * definition holds at least one image resource. It then wraps the generated bytes in a resource
 * marked not compressable and stamped with the newest modification time among the images.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Seldelor.Resources.Definitions;

namespace Seldelor.Resources.Combiners
{
    internal class SpriteCombiner : SpriteCombinerBase
    {
        private readonly ImageFormat _imageFormat;
        private readonly PixelFormat _pixelFormat;

        public ImageFormat ImageFormat
        {
            get { return _imageFormat; }
        }

        public PixelFormat PixelFormat
        {
            get { return _pixelFormat; }
        }

        public SpriteCombiner(ImageFormat imageFormat, PixelFormat pixelFormat)
        {
            Verify.NotNull(imageFormat, "imageFormat");

            _imageFormat = imageFormat;
            _pixelFormat = pixelFormat;
        }

        protected override IResource BuildResource(IResourceUrl virtualUrl, IResourceDefinition definition, ISpriteLayout spriteLayout)
        {
            // Throwing here also keeps the Max below from running on an empty sequence, which
            // would throw.
            if (!definition.Resources.Select(item => item.Resource).OfType<IImageResource>().Any())
            {
                throw new SeldelorException(string.Format(Localization.ExceptionMessages.AtLeastOneResourceRequired, definition.ReferenceName));
            }

            return new Resource
            {
                Bytes = GenerateSprite(spriteLayout, _pixelFormat, _imageFormat),
                Compressable = false,
                Type = definition.ResourceType,
                Encoding = System.Text.Encoding.Default,
                LastModified = definition.Resources.Select(item => item.Resource).OfType<IImageResource>().Max(resource => resource.LastModified)
            };
        }

        public static byte[] GenerateSprite(ISpriteLayout layout, PixelFormat pixelFormat, ImageFormat imageFormat)
        {
            // The canvas size comes from the layout alone, so images are drawn whole only if their
            // positions fit within Width and Height.
            using (var bitmap = new Bitmap(layout.Width, layout.Height, pixelFormat))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                foreach (var spritePosition in layout.Images)
                {
                    graphics.DrawImage(spritePosition.Image, spritePosition.Position);
                }

                using (var stream = new MemoryStream())
                {
                    // The bitmap is saved before the using blocks end, because disposing the
                    // bitmap and graphics first would leave nothing to save.
                    bitmap.Save(stream, imageFormat);

                    return stream.ToArray();
                }
            }
        }
    }
}
