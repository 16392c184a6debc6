/*
 * Base for a named group of referenced resources of one type. The constructor checks the group
 * name against a naming rule. Each reference is then checked for duplicate and invalid names,
 * turned into a cached container through the builder factory, and kept in insertion order.
 * Subclasses supply the type and emit the combined result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Seldelor.Localization;
using Seldelor.Resources.Builders;

namespace Seldelor.Resources.Definitions
{
  internal abstract class DefinitionBase : IResourceDefinition
  {
    /// <summary>
    /// This insertion order is the order the combiners and the URL generator see.
    /// </summary>
    private readonly List<INamedValue<IResourceContainer>> _references = new List<INamedValue<IResourceContainer>>();
    /// <summary>
    /// Set of the names already referenced, used for duplicate checks and by GetResource.
    /// </summary>
    private readonly Dictionary<string, bool> _referencedNames = new Dictionary<string, bool>();
    private readonly IResourceBuilderFactory _builderFactory;
    private readonly IResourceUrlGenerator _urlGenerator;
    private readonly IResourceCache _resourceCache;
    private readonly INamingRule _namingRule;
    private readonly string _referenceName;

    public abstract ResourceType ResourceType { get; }

    public abstract void EmitResource(HtmlTextWriter writer);

    public IEnumerable<IResourceContainer> Resources
    {
      get { return _references.Select(item => item.Value); }
    }

    public IEnumerable<INamedValue<IResourceContainer>> References
    {
      get { return _references; }
    }

    public string ReferenceName
    {
      get { return _referenceName; }
    }


    protected DefinitionBase(DefinitionArgs args, string referenceName, INamingRule namingRule)
    {
      Verify.NotNull(args, "args");
      Verify.NotNull(namingRule, "namingRule");

      if (!namingRule.IsSatisfiedBy(referenceName))
      {
        throw new SeldelorException(string.Format(ExceptionMessages.InvalidCompositeResourceReferenceName, referenceName, ResourceType));
      }

      _builderFactory = args.BuilderFactory;
      _resourceCache = args.ResourceCache;
      _urlGenerator = args.UrlGenerator;
      _referenceName = referenceName;

      _namingRule = namingRule;
    }

    public void ReferenceResources(IEnumerable<INamedValue<IResourceUrl>> namedResourceUrls)
    {
      foreach (var resourceUrl in namedResourceUrls)
      {
        ReferenceResource(resourceUrl);
      }
    }

    public void ReferenceResource(INamedValue<IResourceUrl> namedResourceUrl)
    {
      if (_referencedNames.ContainsKey(namedResourceUrl.Name))
      {
        throw new SeldelorException(string.Format(ExceptionMessages.DuplicateResourceReferenceName, namedResourceUrl.Name, ReferenceName));
      }

      if (!_namingRule.IsSatisfiedBy(namedResourceUrl.Name))
      {
        throw new SeldelorException(string.Format(ExceptionMessages.InvalidResourceReferenceName, namedResourceUrl.Name, ReferenceName, ResourceType));
      }

      // Both collections are updated only after the container has been obtained, so a throw leaves
      // the definition unchanged.
      var reference = NamedValue.Create(namedResourceUrl.Name, GetOrCreateResource(namedResourceUrl.Value));

      _referencedNames.Add(reference.Name, true);
      _references.Add(reference);
    }

    private IResourceContainer GetOrCreateResource(IResourceUrl resourceUrl)
    {
      Func<IResourceContainer> providerFunction = () => _builderFactory.Create(ResourceType, resourceUrl).Build();
      // Local URLs are cached with a dependency on their physical file, and remote ones with no
      // dependency. In both cases the builder runs inside the factory passed to the cache.
      return resourceUrl.IsLocal ? _resourceCache.GetOrCreateWithFileDependency(resourceUrl, providerFunction, resourceUrl.PhysicalPath) : _resourceCache.GetOrCreateWithNoDependency(resourceUrl, providerFunction);
    }

    public IResourceContainer GetResource(string referenceName)
    {
      if (!_referencedNames.ContainsKey(referenceName))
      {
        throw new SeldelorException(string.Format(ExceptionMessages.UnknownResourceReferenceName, referenceName, ReferenceName));
      }

      // First always finds a match, because the dictionary, which also compares names ordinally,
      // already holds this name.
      return _references.First(reference => string.CompareOrdinal(reference.Name, referenceName) == 0).Value;
    }
  }
}
