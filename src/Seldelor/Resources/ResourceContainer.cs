using System;

namespace Seldelor.Resources
{
    /// <summary>
    /// Optimized threadsafe resource container.
    /// </summary>
    internal class ResourceContainer : IResourceContainer
    {
        private readonly AsynchronousCallWrapper<IResource> _resourceLoader;
        private readonly ResourceType _resourceType;
        private readonly IResourceUrl _resourceUrl;

        /// <summary>
        /// Get the resource url wrapped in the container instance.
        /// </summary>
        public IResourceUrl ResourceUrl { get { return _resourceUrl; } }

        /// <summary>
        /// Get the resource type wrapped in the container instance.
        /// </summary>
        public ResourceType ResourceType { get { return _resourceType; } }

        /// <summary>
        /// Get the resource data wrapped in the containe instance.
        ///  On first resource access an asynchronous resource loading process is triggered.
        ///  All succeeding requests will wait on the same asynchronous loading process instead 
        ///  of triggering more than one. This minimizes server hit on cache misses rush ins.
        /// </summary>
        public IResource Resource { get { return _resourceLoader.Result; } }

        /// <summary>
        /// Creates an instance of a <see cref="IResourceContainer"/>, using the resource
        /// created by the supplied resource builder function.
        /// </summary>
        public ResourceContainer(ResourceType resourceType, IResourceUrl resourceUrl, Func<IResource> resourceBuilder)
        {
            Verify.NotNull(resourceUrl, "resourceUrl");

            _resourceUrl    = resourceUrl;
            _resourceType   = resourceType;
            // The builder is only stored here; any exception it throws surfaces when Resource is
            // read.
            _resourceLoader = new AsynchronousCallWrapper<IResource>(resourceBuilder);
        }
    }
}
