using Seldelor.Resources;
using Seldelor.Resources.Builders;
using Seldelor.Resources.Combiners;
using Seldelor.Resources.Definitions;
using Seldelor.WebAbstraction;

namespace Seldelor.Extensions
{
    internal static class WebContextExtensions
    {
        /// <summary>
        /// One lock guards both lazy creations, so the args and the definition factory are each
        /// created once per context store.
        /// </summary>
        private static readonly object SyncLock = new object();
        public static readonly string ResourceDefinitionFactoryKey = typeof(ResourceDefinitionFactory).AssemblyQualifiedName;
        public static readonly string DefinitionArgsKey = typeof(DefinitionArgs).AssemblyQualifiedName;

        /// <summary>
        /// Get the current <see cref="IResourceBuilderFactory"/> instance from the request <see cref="IWebContext"/>, by creating it on first request.
        /// </summary>
        /// <param name="context"><see cref="IWebContext"/></param>
        /// <returns>Initialised <see cref="IResourceBuilderFactory"/></returns>
        public static IResourceBuilderFactory GetResourceBuilderFactory(this IWebContext context)
        {
            return context.GetDefinitionArgs().BuilderFactory;
        }

        /// <summary>
        /// Get the current <see cref="IResourceDefinitionFactory"/> instance from the request <see cref="IWebContext"/>, by creating it on first request.
        /// </summary>
        /// <param name="context"><see cref="IWebContext"/></param>
        /// <returns>Initialised <see cref="IResourceDefinitionFactory"/></returns>
        public static IResourceDefinitionFactory GetResourceDefinitionFactory(this IWebContext context)
        {
            lock (SyncLock)
            {
                var definitionFactory = context[ResourceDefinitionFactoryKey] as IResourceDefinitionFactory;

                if (definitionFactory != null)
                    return definitionFactory;

                // The definition factory is built from the same args instance, so it shares the
                // cache and builder factory with the handlers.
                return (IResourceDefinitionFactory)(context[ResourceDefinitionFactoryKey] = new ResourceDefinitionFactory(context.GetDefinitionArgs()));
            }
        }

        /// <summary>
        /// Get the current <see cref="IResourceCache"/> instance from the request <see cref="IWebContext"/>, by creating it on first request.
        /// </summary>
        /// <param name="context"><see cref="IWebContext"/></param>
        /// <returns>Initialised <see cref="IResourceCache"/></returns>
        public static IResourceCache GetResourceCache(this IWebContext context)
        {
            return context.GetDefinitionArgs().ResourceCache;
        }

        private static DefinitionArgs GetDefinitionArgs(this IWebContext context)
        {
            // Checking and storing under the lock means concurrent first requests all receive the
            // same args instead of racing to create separate caches.
            lock (SyncLock)
            {
                var args = context[DefinitionArgsKey] as DefinitionArgs;

                if (args != null) 
                    return args;

                var resourceCombinerFactory   = new CombinerFactory();
                var resourceBuilderFactory    = new ResourceBuilderFactory(); 
                var resourceCache             = new ResourceCache(context.Cache);
                // The url generator reads the current request lazily through the delegate, so it
                // is not bound to the request that created it.
                var resourceUrlGenerator      = new ResourceUrlGenerator(() => WebHost.CurrentContext.Request, WebHost.ApplicationVirtualPath);

                context[DefinitionArgsKey] = args = new DefinitionArgs(resourceCache, resourceUrlGenerator, resourceBuilderFactory, resourceCombinerFactory);
                return args;
            }
        }
    }
}
