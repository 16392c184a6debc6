<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="Seldelor.Mvc.Html" %>
<!DOCTYPE html>
<html>
<head>
  <title>Seldelor MVC</title>
  <%: Html.CompositeCssResource("site", new[] { "/css/a.css", "/css/b.css" }) %>
  <%: Html.CompositeScriptResource("/js/a.js", "/js/b.js") %>
  <%: Html.CompositeImageResource("icons", new[] { new Resource("one", "/img/one.png"), new Resource("two", "/img/two.png") }) %>
  <% if (Request.QueryString["twice"] != null) { %><%: Html.CompositeImageResource("icons", new[] { new Resource("one", "/img/one.png") }) %><% } %>
</head>
<body>
  <%: Html.CssSprite("icons", "one", "One") %>
  <%: Html.CssSprite("icons", "two", "Two") %>
</body>
</html>
