/*
 * Wraps the web cache so that each lookup and each check-then-create run under one lock. For a
 * given virtual path, calls through this instance therefore build a missing container only once
 * while it stays cached. Entries can be stored with no dependency, with a file dependency, or with
 * dependencies on other cached entries, keyed by their virtual paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Seldelor.WebAbstraction;

namespace Seldelor.Resources
{
  internal class ResourceCache : IResourceCache
  {
    private readonly IWebCache _webCache;
    private readonly object SyncLock = new object();

    public ResourceCache(IWebCache webCache)
    {
      Verify.NotNull(webCache, "webCache");

      _webCache = webCache;
    }

    public IResourceContainer Get(IResourceUrl url)
    {
      IResourceContainer value;

      // Reads share the lock used by creation, so a reader never sees a half-finished
      // check-then-add.
      lock (SyncLock)
        value = _webCache.Get(url.VirtualPath);

      return value;
    }

    public IResourceContainer GetOrCreateWithNoDependency(IResourceUrl url, Func<IResourceContainer> factory)
    {
      return GetOrCreate(url.VirtualPath, factory,
        (resource) =>
          _webCache.AddWithNoDependency(url.VirtualPath, resource));
    }

    public IResourceContainer GetOrCreateWithFileDependency(IResourceUrl url, Func<IResourceContainer> factory,
      string filename)
    {
      return GetOrCreate(url.VirtualPath, factory,
        (resource) =>
        {
          // The file dependency is used only when the file exists at caching time. Otherwise the
          // entry is cached with no dependency at all.
          if (File.Exists(filename))
            _webCache.AddWithFileDependency(url.VirtualPath, resource, filename);
          else
            _webCache.AddWithNoDependency(url.VirtualPath, resource);
        });
    }

    public IResourceContainer GetOrCreateWithResourceDependencies(IResourceUrl url, Func<IResourceContainer> factory,
      IEnumerable<IResourceContainer> resourceDependencies)
    {
      return GetOrCreate(url.VirtualPath, factory,
        (resource) =>
          _webCache.AddWithCacheDependencies(url.VirtualPath, resource,
            resourceDependencies.Select(item => item.ResourceUrl.VirtualPath).ToArray()));
    }

    private IResourceContainer GetOrCreate(string key, Func<IResourceContainer> factory, Action<IResourceContainer> cacher)
    {
      Verify.NotWhiteSpace(key, "key");
      Verify.NotNull(factory, "factory");

      IResourceContainer resource;
      // The factory runs while the lock is held. A slow factory therefore blocks every other Get
      // and GetOrCreate on this cache, and in exchange two callers cannot both build the same key.
      lock (SyncLock)
      {
        resource = _webCache.Get(key);
        if (resource != null) return resource;

        cacher(resource = factory());
      }
      return resource;
    }

    public void Remove(IResourceUrl url)
    {
      // Remove does not take the lock.
      _webCache.Remove(url.VirtualPath);
    }
  }
}
