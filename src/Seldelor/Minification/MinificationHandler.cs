/*
 * Serves a resource for a request, either the raw file or a cached minified copy, and answers 304
 * when the client's copy is current. ProcessRequest gets the resource through GetResource, which
 * chooses raw or minified by the configured mode. The resource cache it reads is built on first
 * use and stored in the context under the given key, then reused while it is there.
 */
using System;
using System.IO;
using Seldelor.Config;
using Seldelor.WebAbstraction;

namespace Seldelor.Minification
{
	internal class MinificationHandler
	{
		/// <summary>
		/// The lock is static, so every instance shares it, and the check for a missing cache and
		/// the store of a new one happen as one step.
		/// </summary>
		private static readonly object _lock = new object();

		private readonly string _cacheContextKey;
		private readonly IMinificationConfig _options;
		private readonly IResourceCacheFactory _cacheFactory;

		public MinificationHandler(IResourceCacheFactory cacheFactory, IMinificationConfig options, string cacheContextKey)
		{
			Verify.NotNull(options, "options");
			Verify.NotNull(cacheContextKey, "cacheContextKey");

			_options = options;
			_cacheFactory = cacheFactory;
			_cacheContextKey = cacheContextKey;
		}

		public void ProcessRequest(IWebContext context, string contentType)
		{
			var resource = GetResource(context);

			if (context.Request.HasBeenModifiedSince(resource.LastWriteTime))
				context.Response.SendResource(resource, contentType);
			else
				context.Response.NotModified();
		}

		private IResource GetResource(IWebContext context)
		{
			var cache = GetOrCreateResourceCache(context);

			// Off always reads the physical file. RemoteOnly does so only for local requests, so
			// local callers see unminified sources.
			if (_options.Mode == MinificationMode.Off || (_options.Mode == MinificationMode.RemoteOnly && context.Request.IsLocal))
				return cache.GetPhysicalResource(context.Request.Url);

			return cache.GetCachedResource(context.Request.Url);
		}

		private IResourceCache GetOrCreateResourceCache(IWebContext context)
		{
			lock (_lock)
			{
				var cache = (IResourceCache) context[_cacheContextKey];

				if (cache == null)
				{
					// The loader maps a url to a file path through the current web host's request
					// and reads last write times in UTC.
					var fileLoader = new FileLoader(path => File.GetLastWriteTimeUtc(path), url => WebHost.CurrentContext.Request.MapPath(url.AbsolutePath));
					var minifier = (IResourceMinifier) Activator.CreateInstance(_options.Minifier);
					var minificationFilter = new UrlFilter(_options.ExclusionPatterns);

					var resourceFactory = new ResourceFactory(fileLoader);

					context[_cacheContextKey] = cache = _cacheFactory.Create(resourceFactory, minifier, minificationFilter);
				}

				return cache;
			}
		}
	}
}
