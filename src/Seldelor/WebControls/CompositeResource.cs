/*
 * Lets a page declare resource URLs in markup and, during pre-render, registers them as one
 * resource definition in the page's resource context. The reference name comes from ReferenceName
 * or, when that is empty, from the page's file name. Each inner resource gets its own name and a
 * URL resolved against this control. Extendable chooses whether an existing definition of that
 * name may be added to or a new one must be created.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using Seldelor.Config;
using Seldelor.Extensions;
using Seldelor.Resources;
using Seldelor.WebAbstraction;

namespace Seldelor.WebControls
{
    [ToolboxData("<{0}:CompositeResource runat=\"server\" Type=\"Unknown\"></{0}:CompositeResource>")]
    [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DefaultProperty("Resources")]
    [ParseChildren(true, "Resources")]
    [PersistChildren(false)]
    public class CompositeResource : Control
    {
        private static readonly Regex DefaultNameRegex = new Regex(@"^[a-zA-Z]+[_a-zA-Z0-9-\.]*$", RegexOptions.Singleline);
        private static readonly Regex CssNameRegex = new Regex(@"^[a-zA-Z]+[_a-zA-Z0-9-]*$", RegexOptions.Singleline);

        private readonly ResourceCollection _resources = new ResourceCollection();
        private readonly ConfigMode _mode = ConfigSectionHandler.Instance.Mode;

        [Bindable(true)]
        [Description("Specifies the ResourceType of the CompositeControl (i.e., Css, JavaScript, Png etc).")]
        [DefaultValue(ResourceType.Unknown)]
        public ResourceType Type
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Bindable(true)]
        [Description("Specifies the reference name of the CompositeControl. The ReferenceName is typically used in conjunction with the Sprite control.")]
        public string ReferenceName
        {
            get;
            set;
        }

        [Bindable(true)]
        [DefaultValue("")]   
        [Description("Specifies whether or not the composite resource definition can be extended (i.e., partial definition).")]
        public bool Extendable
        {
            get;
            set;
        }

        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public ResourceCollection Resources
        {
            get { return _resources; }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);

            // A control with no inner resources registers nothing, so no empty definition is
            // created.
            if (Resources.Count == 0)
            {
                return;
            }

            var webPage = new WebPage(Page);
            // For a request to "/shop/Checkout.aspx" with no ReferenceName, the reference name
            // becomes "Checkout".
            var referenceName = string.IsNullOrEmpty(ReferenceName) ? Path.GetFileNameWithoutExtension(Page.Request.Url.AbsolutePath) : ReferenceName;

            if (Extendable)
            {
                Extensions.WebPageExtensions.GetResourceContext(webPage).CreateOrExtendResourceDefinition(Type, referenceName, GetNamedResources(webPage, referenceName));
            }
            else
            {
                Extensions.WebPageExtensions.GetResourceContext(webPage).CreateResourceDefinition(Type, referenceName, GetNamedResources(webPage, referenceName));
            }
        }

        internal IEnumerable<INamedValue<IResourceUrl>> GetNamedResources(IWebPage webPage, string definition)
        {
            // Select is lazy, so names and URLs are built only when the sequence is enumerated;
            // each URL passes through ResolveUrl, so "~/" and relative paths resolve against this
            // control.
            return Resources.Select(resource => NamedValue.Create(GetOrCreateResourceReferenceName(resource), (IResourceUrl)new ResourceUrl(webPage.Request, ResolveUrl(resource.Url))));
        }

        private string GetOrCreateResourceReferenceName(Resource resource)
        {
            if (!string.IsNullOrEmpty(resource.ReferenceName))
            {
                return resource.ReferenceName;
            }
             
            // An unnamed resource gets "resource-" followed by the eight hex digits of its URL's
            // hash, so equal URLs get equal names; a null URL hashes the empty string.
            return "resource-" + (resource.Url ?? string.Empty).GetHexHashCode();
        }
    }
}
