/*
 * Bundles the cache, URL generator, builder factory and combiner factory that resource definitions
 * use, so a definition constructor takes one argument instead of four. All four are checked for
 * null here and then exposed read-only, so a definition can rely on each one being set.
 */
using Seldelor.Resources.Builders;
using Seldelor.Resources.Combiners;

namespace Seldelor.Resources.Definitions
{
    internal sealed class DefinitionArgs
    {
        private readonly IResourceCache _resourceCache;
        private readonly ICombinerFactory _combinerFactory;
        private readonly IResourceUrlGenerator _urlGenerator;
        private readonly IResourceBuilderFactory _builderFactory;

        public IResourceCache ResourceCache
        {
            get { return _resourceCache; }
        }

        public IResourceUrlGenerator UrlGenerator
        {
            get { return _urlGenerator; }
        }

        public ICombinerFactory CombinerFactory
        {
            get { return _combinerFactory; }
        }

        public IResourceBuilderFactory BuilderFactory
        {
            get { return _builderFactory; }
        }

        /// <summary>
        /// Argument order differs from field order: the builder factory comes third and the
        /// combiner factory last.
        /// </summary>
        public DefinitionArgs(IResourceCache cache, IResourceUrlGenerator urlGenerator, IResourceBuilderFactory builderFactory, ICombinerFactory combinerFactory)
        {
            Verify.NotNull(cache, "cache");
            Verify.NotNull(urlGenerator, "urlGenerator");
            Verify.NotNull(builderFactory, "builderFactory");
            Verify.NotNull(combinerFactory, "combinerFactory");

            _resourceCache = cache;
            _urlGenerator = urlGenerator;
            _builderFactory = builderFactory;
            _combinerFactory = combinerFactory;
        }
    }
}
