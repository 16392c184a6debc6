/*
 * Lazily builds one DefinitionArgs bundle per web context, holding a resource cache over the
 * context cache, a URL generator, a builder factory and a combiner factory, and stores it in the
 * context under a type-name key. GetResourceBuilderFactory and GetResourceCache return parts of
 * that bundle. GetResourceDefinitionFactory builds a ResourceDefinitionFactory from the bundle on
 * its first call and stores it the same way. One static lock guards both check-then-create paths
 * so callers share the same instances.
 */
using Seldelor.Resources;
using Seldelor.Resources.Builders;
using Seldelor.Resources.Combiners;
using Seldelor.Resources.Definitions;

namespace Seldelor.WebAbstraction
{
    internal static class WebContextExtensions
    {
        /// <summary>
        /// Both keys are assembly-qualified type names used to index the context's item store.
        /// </summary>
        public static readonly string ResourceDefinitionFactoryKey = typeof(ResourceDefinitionFactory).AssemblyQualifiedName;
        public static readonly string DefinitionArgsKey = typeof(DefinitionArgs).AssemblyQualifiedName;

        private static readonly object SyncLock = new object();

        public static IResourceBuilderFactory GetResourceBuilderFactory(this IWebContext context)
        {
            return context.GetDefinitionArgs().BuilderFactory;
        }

        public static IResourceDefinitionFactory GetResourceDefinitionFactory(this IWebContext context)
        {
            // Without the lock, two concurrent first calls could each create and store a different
            // factory.
            lock (SyncLock)
            {
                var definitionFactory = context[ResourceDefinitionFactoryKey] as IResourceDefinitionFactory;
                if (definitionFactory != null)
                    return definitionFactory;

                // GetDefinitionArgs takes SyncLock again on this thread; Monitor locks are
                // reentrant, so this nesting does not deadlock.
                var newDefinitionFactory = new ResourceDefinitionFactory(context.GetDefinitionArgs());
                context[ResourceDefinitionFactoryKey] = newDefinitionFactory;
                return newDefinitionFactory;
            }
        }

        public static IResourceCache GetResourceCache(this IWebContext context)
        {
            return context.GetDefinitionArgs().ResourceCache;
        }

        private static DefinitionArgs GetDefinitionArgs(this IWebContext context)
        {
            lock (SyncLock)
            {
                var definitionArgs = context[DefinitionArgsKey] as DefinitionArgs;
                if (definitionArgs != null)
                    return definitionArgs;

                ICombinerFactory combinerFactory = new CombinerFactory();
                IResourceCache resourceCache = new ResourceCache(context.Cache);
                IResourceBuilderFactory builderFactory = new ResourceBuilderFactory();
                // The lambda reads the current request each time the generator invokes it, not
                // once here.
                IResourceUrlGenerator urlGenerator = new ResourceUrlGenerator(() => WebHost.CurrentContext.Request, WebHost.ApplicationVirtualPath);

                definitionArgs = new DefinitionArgs(resourceCache, urlGenerator, builderFactory, combinerFactory);
                context[DefinitionArgsKey] = definitionArgs;
                return definitionArgs;
            }
        }
    }
}
