/*
 * Wraps one CSS url in a container whose resource is produced by a delegate: data comes from a
 * loader chosen for that url, is minified as text by the CSS minifier, and is turned back into
 * bytes. The url and both factories are fixed at construction and read by that delegate.
 */
using Seldelor.Resources.Loaders;
using Seldelor.Resources.Minifiers;

namespace Seldelor.Resources.Builders
{
    /// <summary>
    /// Builder to load and optimize css resources.
    /// </summary>
    internal class CssResourceBuilder : IResourceBuilder
    {
        /// <summary>
        /// Set once in the constructor and read only inside the Build delegate, which captures this
        /// builder rather than copies of the values.
        /// </summary>
        private readonly IResourceLoaderFactory _resourceLoaderFactory;
        private readonly IMinifierFactory _minifierFactory;
        private readonly IResourceUrl _resourceUrl;

        public CssResourceBuilder(IResourceUrl resourceUrl, IMinifierFactory minifierFactory, IResourceLoaderFactory resourceLoaderFactory)
        {
            Verify.NotNull(resourceUrl, "resourceUrl");
            Verify.NotNull(minifierFactory, "minifierFactory");
            Verify.NotNull(resourceLoaderFactory, "resourceLoaderFactory");

            _resourceUrl = resourceUrl;
            _minifierFactory = minifierFactory;
            _resourceLoaderFactory = resourceLoaderFactory;
        }

        public IResourceContainer Build()
        {
            // The builder runs lazily inside the container, so loading and minifying happen on
            // first access to Resource, not when Build is called.
            return new ResourceContainer(ResourceType.Css, _resourceUrl, () => 
                                                                        {
                                                                            // A new loader and a new minifier are requested from
                                                                            // the factories each time the delegate runs, always
                                                                            // for the same url that is given to the container.
                                                                            ResourceData data = _resourceLoaderFactory.Create(_resourceUrl).LoadData();
                                                                            // Bytes are decoded with the source encoding and
                                                                            // re-encoded with the same one, so the minified
                                                                            // output keeps the source encoding.
                                                                            string css = _minifierFactory.Create(ResourceType.Css).Minify(data.Encoding.GetString(data.Bytes));

                                                                            // LastModified is copied from the loaded source, so
                                                                            // the If-Modified-Since comparison matches the
                                                                            // source date rather than the time of minification.
                                                                            // Compressable is set to true for the minified CSS.
                                                                            return new Resource() 
                                                                                        {
                                                                                            Type = ResourceType.Css, 
                                                                                            Bytes = data.Encoding.GetBytes(css), 
                                                                                            LastModified = data.LastModified, 
                                                                                            Encoding = data.Encoding, 
                                                                                            Compressable = true 
                                                                                        };
                                                                        });
        }
    }
}
