/*
 * Collects the resource definitions registered during one page's life, in registration order.
 * CreateResourceDefinition always adds a new definition. CreateOrExtendResourceDefinition keeps a
 * name-to-index map, so repeated calls with one name keep adding resources to the same definition.
 * GetDefinition looks a definition up by ordinal name match.
 */
using System.Collections.Generic;
using System.Linq;
using Seldelor.Resources.Definitions;

namespace Seldelor.Resources
{
  internal class ResourceContext : IResourceContext
  {
    private readonly IResourceDefinitionFactory _resourceDefinitionFactory;
    /// <summary>
    /// Maps reference names to their positions in _definitions. The positions stay valid because
    /// the list is only ever appended to.
    /// </summary>
    private readonly IDictionary<string, int> _mutableDefinitions = new Dictionary<string, int>();
    private readonly IList<IResourceDefinition> _definitions = new List<IResourceDefinition>();

    public IEnumerable<IResourceDefinition> Definitions { get { return _definitions; } }

    public ResourceContext(IResourceDefinitionFactory resourceDefinitionFactory)
    {
      Verify.NotNull(resourceDefinitionFactory, "resourceDefinitionFactory");

      _resourceDefinitionFactory = resourceDefinitionFactory;
    }

    public void CreateResourceDefinition(ResourceType type, string referenceName,
      IEnumerable<INamedValue<IResourceUrl>> resources)
    {
      Verify.NotWhiteSpace(referenceName, "referenceName");
      Verify.NotNullOrEmpty(resources, "resources");

      var definition = _resourceDefinitionFactory.Create(type, referenceName);
      definition.ReferenceResources(resources);
      // Duplicate names are not checked here, and these definitions never enter the map, so a
      // later extend call with the same name creates a second definition.
      _definitions.Add(definition);
    }

    public void CreateOrExtendResourceDefinition(ResourceType type, string referenceName,
      IEnumerable<INamedValue<IResourceUrl>> resources)
    {
      Verify.NotWhiteSpace(referenceName, "referenceName");
      Verify.NotNullOrEmpty(resources, "resources");

      IResourceDefinition definition;
      int index;

      // Suppose "a" is added by CreateResourceDefinition at index 0. Extending "b" maps b to 1,
      // and extending "b" again adds to _definitions[1], while extending "a" adds a new definition
      // at 2.
      if (_mutableDefinitions.TryGetValue(referenceName, out index))
        definition = _definitions[index];
      else
      {
        // The index is recorded before the add, so it equals the new item's position.
        _mutableDefinitions.Add(referenceName, _definitions.Count);
        _definitions.Add(definition = _resourceDefinitionFactory.Create(type, referenceName));
      }

      // On the extend path the type argument is ignored, and the existing definition keeps the
      // type it was created with.
      definition.ReferenceResources(resources);
    }

    public IResourceDefinition GetDefinition(string referenceName)
    {
      // When names repeat, the earliest registered definition is the one returned.
      var definition = _definitions.FirstOrDefault(item =>
        string.CompareOrdinal(item.ReferenceName, referenceName) == 0);

      if (definition == null)
      {
        throw new SeldelorException(
            string.Format(
              Localization.ExceptionMessages.UnknownDefinitionReferenceName,
              referenceName));
      }

      return definition;
    }
  }
}
