<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
  <title>Seldelor</title>
  <sel:CompositeResource runat="server" Type="Css" ReferenceName="site">
    <sel:Resource Url="~/css/a.css" />
    <sel:Resource Url="~/css/b.css" />
  </sel:CompositeResource>
  <sel:CompositeResource runat="server" Type="JavaScript" ReferenceName="scripts" Extendable="true">
    <sel:Resource Url="~/js/a.js" />
  </sel:CompositeResource>
  <sel:CompositeResourcePart runat="server" Type="JavaScript" ReferenceName="scripts">
    <sel:Resource Url="~/js/b.js" ReferenceName="second" />
  </sel:CompositeResourcePart>
  <sel:CompositeResourcePart runat="server" Type="JavaScript" ReferenceName="scripts">
    <sel:Resource Url="~/js/c.js" ReferenceName="third" />
  </sel:CompositeResourcePart>
  <sel:CompositeResource runat="server" Type="Png" ReferenceName="icons">
    <sel:Resource Url="~/img/one.png" ReferenceName="one" />
    <sel:Resource Url="~/img/two.png" ReferenceName="two" />
  </sel:CompositeResource>
  <sel:CompositeResourcePlaceholder runat="server" />
</head>
<body>
  <sel:Sprite runat="server" SpriteName="icons" ImageName="one" Alt="One" />
  <sel:Sprite runat="server" SpriteName="icons" ImageName="two" Alt="Two" />
</body>
</html>
