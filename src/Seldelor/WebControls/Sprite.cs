/*
 * Renders an img tag for one image of a sprite definition. The definition is looked up in the
 * page's resource context by SpriteName, and ImageName, Alt and ID are passed to the sprite
 * renderer. Nothing is rendered in the designer.
 */
using System.ComponentModel;
using System.Web.UI;
using Seldelor.Config;
using Seldelor.Extensions;
using Seldelor.WebAbstraction;

namespace Seldelor.WebControls
{
    [ToolboxData("<{0}:Sprite runat=\"server\" SpriteName=\"\" ImageName=\"\" />")]
    [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [ParseChildren(false)]
    [PersistChildren(false)]
    public class Sprite : Control
    {
        private readonly ConfigMode _mode = ConfigSectionHandler.Instance.Mode;

        [Description(@"References the target CompositeResource definition that contains the sprite image to display.")]
        [Bindable(true)]
        [DefaultValue("")]
        public string SpriteName
        {
            get;
            set;
        }

        [Description("References the target Resource ReferenceName within a CompositeResource definition that represents the sprite image to display.")]
        [DefaultValue("")]
        [Bindable(true)]
        public string ImageName
        {
            get;
            set;
        }

        [Bindable(true)]
        [DefaultValue("")]    
        [Description("The alternative text to be displayed that describes the image.")]
        public string Alt
        {
            get;
            set;
        }

        /// <summary>
        /// Debug mode holds when the config mode is Off, when it is RemoteOnly and the request is
        /// local, or when the page is shown in a designer.
        /// </summary>
        private bool DebugMode
        {
            get
            {
                return (_mode == ConfigMode.Off) ||
                           ((_mode == ConfigMode.RemoteOnly) && Page.Request.IsLocal) ||
                           (Page.Site != null && Page.Site.DesignMode);
            }
        }
        
        protected override void Render(HtmlTextWriter writer) 
        {
            // In design mode the page's resource context is never consulted, so the control
            // renders nothing at all.
            if (DesignMode)
            {
                return;
            }

            // The lookup happens at render time, after every control's OnPreRender, so a
            // CompositeResource on the same page has registered its definition by then.
            var spriteDefinition = Extensions.WebPageExtensions.GetResourceContext(new WebPage(Page)).GetDefinition(SpriteName);
            // RenderCssSprite throws SeldelorException when the named resource is not an image
            // resource; an empty Alt or ID leaves that attribute off the tag.
            writer.RenderCssSprite(spriteDefinition, ImageName, Alt, ID);
        }
    }
}
