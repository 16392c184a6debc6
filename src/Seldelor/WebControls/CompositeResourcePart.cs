/*
 * Markup control that adds its declared resources at pre-render to the page's resource context
 * under its Type and ReferenceName, creating or extending that definition.
 */
using System.Linq;
using System.Web.UI;
using Seldelor.Resources;
using Seldelor.WebAbstraction;

namespace Seldelor.WebControls
{
    [ToolboxData("<{0}:CompositeResourcePart runat=\"server\" " +
        "Type=\"Unknown\" " +
        "ReferenceName=\"\">" +
        "</{0}:CompositeResourcePart>")]
    public class CompositeResourcePart : CompositeResourceBase
    {
        protected override void OnResourceDefinitionRequired()
        {
            IWebPage webPage = new WebPage(Page);
            // Unnamed resources get the part's ReferenceName plus their index, so a part named
            // "site" with two unnamed resources yields "site-0" and "site-1". Each URL is resolved
            // against this control.
            Extensions.WebPageExtensions.GetResourceContext(webPage).CreateOrExtendResourceDefinition(Type, ReferenceName, Resources.Select((resource, index) =>
                     NamedValue.Create<IResourceUrl>(string.IsNullOrEmpty(resource.ReferenceName) ? ReferenceName + "-" + index : resource.ReferenceName,
                    new ResourceUrl(webPage.Request, ResolveUrl(resource.Url)))));
        }
    }
}
