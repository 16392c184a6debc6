/*
 * Maps a resource type to its definition class, giving each one the shared DefinitionArgs and the
 * reference name.
 */
namespace Seldelor.Resources.Definitions
{
  internal class ResourceDefinitionFactory : IResourceDefinitionFactory
  {
    private readonly DefinitionArgs _args;

    public ResourceDefinitionFactory(DefinitionArgs args)
    {
      Verify.NotNull(args, "args");
      _args = args;
    }

    public IResourceDefinition Create(ResourceType type, string referenceName)
    {
      switch (type)
      {
        case ResourceType.Css:
          return new CssDefinition(_args, referenceName);
        case ResourceType.JavaScript:
          return new JavaScriptDefinition(_args, referenceName);
        // All three image types share SpriteDefinition, which gets the exact type so it can tell
        // them apart.
        case ResourceType.Jpeg:
        case ResourceType.Png:
        case ResourceType.Gif:
          return new SpriteDefinition(_args, referenceName, type);
      }

      // Any other type fails, and the message is built from the reference name, not from the type.
      throw new SeldelorException(string.Format(
        Localization.ExceptionMessages.ResourceTypeExpected,
        referenceName));
    }
  }
}
