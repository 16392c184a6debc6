/*
 * Renders every resource definition registered on the page, either as separate debuggable
 * references or as combined composite references, depending on the configured mode, the request's
 * origin and design time.
 */
using System.ComponentModel;
using System.Web.UI;
using Seldelor.WebAbstraction;
using Seldelor.Extensions;

namespace Seldelor.WebControls
{
  using Config;

  [ParseChildren(false)]
  [PersistChildren(false)]
  [ToolboxData("<{0}:CompositeResourcePlaceholder runat=\"server\" />")]
  [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public class CompositeResourcePlaceholder : Control
  {
    /// <summary>
    /// The mode is read from config once per control instance.
    /// </summary>
    private readonly ConfigMode _mode = ConfigSectionHandler.Instance.Mode;

    private bool DebugMode
    {
      get
      {
        // Off always gives debug output. RemoteOnly gives it for local requests only, and other
        // requests, like any other mode, fall through to the design-mode check.
        switch (_mode)
        {
          case ConfigMode.Off:
            return true;
          case ConfigMode.RemoteOnly:
            if (Page.Request.IsLocal) return true;
            break;
        }

        // In the designer there is a site in design mode, so separate resources are rendered even
        // when combining is switched on.
        return Page.Site != null && Page.Site.DesignMode;
      }
    }

    protected override void Render(HtmlTextWriter writer)
    {
      // This is the same context that other code on the page fills through the extension, so all
      // definitions registered before rendering are included.
      var context = Extensions.WebPageExtensions.GetResourceContext(new WebPage(this.Page));
      var definitions = context.Definitions;

      if (this.DebugMode)
        writer.RenderDebuggableDefinitions(definitions);
      else
        writer.RenderCompositeDefinitions(definitions);
    }
  }
}
