<%@ Application Language="C#" %>
<%@ Import Namespace="System.Web.Mvc" %>
<%@ Import Namespace="System.Web.Routing" %>
<script runat="server">
  void Application_Start()
  {
    RouteTable.Routes.Add(new Seldelor.Mvc.Routes.SeldelorRoute());
    RouteTable.Routes.MapRoute("mvc", "mvc", new { controller = "Home", action = "Index" });
  }
</script>
