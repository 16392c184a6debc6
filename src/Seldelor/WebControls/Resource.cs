/*
 * A plain, settable pair of strings with designer metadata, naming one entry of a control's
 * resource list: a Url edited with the URL editor, and an optional ReferenceName.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;

namespace Seldelor.WebControls
{
  public class Resource
  {
    [DefaultValue(""), Bindable(true), Description("Specifies the URL of a resource to reference in the CompositeControl. The URL may be relative, root relative or absolute.")]
    [Editor(@"System.Web.UI.Design.UrlEditor, System.Design, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
    [UrlProperty]
    public string Url { get; set; }

    [DefaultValue(""), Bindable(true), Description("Specifies the name of a resource to be used as a reference in the CompositeControl. The ReferenceName is typically used in conjunction with the Sprite control.")]
    public string ReferenceName { get; set; }
  }
}
