/*
 * Joins the text resources of a definition into one resource, with all the work placed in a
 * delegate handed to a ResourceContainer. The delegate picks one target encoding for all parts and
 * converts each part's bytes when they differ. It appends a newline after every part and copies
 * the pieces into a single array. Each part must be compressable and of the definition's type, or
 * a SeldelorException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Seldelor.Localization;
using Seldelor.Resources.Definitions;

namespace Seldelor.Resources.Combiners
{
    internal class TextCombiner : ICombiner
    {
        /// <summary>
        /// Ranks encodings so the combined text uses the widest encoding present; a higher number
        /// wins, and an encoding missing from the table ranks 0.
        /// </summary>
        private static readonly Dictionary<Encoding, int> _rankedEncodings =
            new Dictionary<Encoding, int>
            {
                [Encoding.Default] = 1,
                [Encoding.UTF7] = 2,
                [Encoding.UTF8] = 3,
                [Encoding.Unicode] = 4,
                [Encoding.UTF32] = 5
            };

        public IResourceContainer Combine(IResourceUrl virtualUrl, IResourceDefinition definition)
        {
            // Combine itself reads nothing; all work below runs inside the delegate given to the
            // container.
            return new ResourceContainer(definition.ResourceType, virtualUrl, () =>
            {
                var resources = definition.Resources.Select(item => item.Resource);
                var encoding = GetCompositeResourceEncoding(resources);
                // The separator is encoded with the target encoding so its bytes match every
                // converted part.
                var separator = encoding.GetBytes(Environment.NewLine);

                // LastModified is the latest resource time, so a change to any one file moves it on.
                var lastModified = DateTime.MinValue;
                // An empty definition skips the loop and yields an empty byte array with
                // LastModified left at DateTime.MinValue.
                var segments = new List<byte[]>();
                foreach (var resource in resources)
                {
                    if (!resource.Compressable)
                    {
                        throw new SeldelorException(string.Format(ExceptionMessages.UncompressibleResourceFound, definition.ReferenceName));
                    }

                    if (definition.ResourceType != resource.Type)
                    {
                        throw new SeldelorException(string.Format(ExceptionMessages.InconsistentResourceFound, definition.ReferenceName, definition.ResourceType));
                    }

                    segments.Add(EnsureBytesEncodedCorrectly(resource, encoding));
                    segments.Add(separator); // guard from concatenation
                    lastModified = resource.LastModified > lastModified ? resource.LastModified : lastModified;
                }

                return new Resource
                {
                    Bytes = CombineSegments(segments),
                    LastModified = lastModified,
                    Type = definition.ResourceType,
                    Encoding = encoding,
                    Compressable = true,
                };
            });
        }
        
        private static Encoding GetCompositeResourceEncoding(IEnumerable<IResource> resources)
        {
            var encoding = Encoding.UTF8;

            foreach (var resource in resources)
            {
                // A resource whose encoding is not for browser display replaces the current choice
                // outright; otherwise the higher rank wins. UTF-8 (rank 3) and a part in
                // Encoding.Unicode (rank 4) give Unicode, and an unranked encoding never wins by
                // rank. With no resources the result stays UTF-8.
                if (!resource.Encoding.IsBrowserDisplay || Rank(resource.Encoding) > Rank(encoding))
                {
                    encoding = resource.Encoding;
                }
            }

            return encoding;
        }

        private static int Rank(Encoding encoding)
        {
            int rank;

            return _rankedEncodings.TryGetValue(encoding, out rank) ? rank : 0;
        }

        private static byte[] EnsureBytesEncodedCorrectly(IResource resource, Encoding encoding)
        {
            // Parts already in the target encoding, with WebName compared ignoring case, are
            // returned as they are; others go through Encoding.Convert.
            if (string.Compare(resource.Encoding.WebName, encoding.WebName, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return resource.Bytes;
            }

            return Encoding.Convert(resource.Encoding, encoding, resource.Bytes);
        }

        private static byte[] CombineSegments(IEnumerable<byte[]> segments)
        {
            // The array is sized to the summed lengths first, then each segment is block-copied at
            // a running offset: segments of 10 and 2 bytes give 12 bytes, copied at offsets 0 and
            // 10.
            var byteList = new byte[segments.Select(item => item.Length).Sum()];

            var offset = 0;
            foreach (var segment in segments)
            {
                Buffer.BlockCopy(segment, 0, byteList, offset, segment.Length);
                offset += segment.Length;
            }

            return byteList;
        }
    }
}
