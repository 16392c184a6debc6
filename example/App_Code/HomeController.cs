/*
 * Answers the Index action by rendering its default view, with no model.
 */
using System.Web.Mvc;

public class HomeController : Controller
{
    public ActionResult Index()
    {
        return View();
    }
}
