/*
 * Defines a JavaScript resource definition that, when emitted, hands the cache a combined script
 * under a generated URL and renders a script tag pointing at that URL.
 */
using System.Web.UI;
using Seldelor.Extensions;
using Seldelor.Resources.Combiners;

namespace Seldelor.Resources.Definitions
{
    internal class JavaScriptDefinition : DefinitionBase
    {
        /// <summary>
        /// Reference names must start with a letter and hold only letters, digits, underscores,
        /// hyphens or dots after it, for example "site.main-v2".
        /// </summary>
        private static readonly INamingRule NamingRule = new NamingRule(@"^[a-zA-Z]+[_a-zA-Z0-9-\.]*$");
        private readonly IResourceUrlGenerator _urlGenerator;
        private readonly ICombinerFactory _combinerFactory;
        private readonly IResourceCache _resourceCache;

        public override ResourceType ResourceType
        {
            get { return ResourceType.JavaScript; }
        }

        public JavaScriptDefinition(DefinitionArgs args, string referenceName) :
            base(args, referenceName, NamingRule)
        {
            Verify.NotNull(args, "args");

            _urlGenerator = args.UrlGenerator;
            _resourceCache = args.ResourceCache;
            _combinerFactory = args.CombinerFactory;
        }

        public override void EmitResource(HtmlTextWriter writer)
        {
            var virtualUrl = _urlGenerator.GenerateUrlFor(this);
            
            // The combine delegate is passed, not called, so whether it runs is left to the cache;
            // the definition's resources are passed along with it.
            _resourceCache.GetOrCreateWithResourceDependencies(virtualUrl, () => _combinerFactory.CreateJavaScriptCombiner().Combine(virtualUrl, this), Resources);

            writer.RenderJavaScriptSourceScript(virtualUrl);
        }
    }
}
