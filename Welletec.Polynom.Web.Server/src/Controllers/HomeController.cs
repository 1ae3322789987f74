/*
 * Permanently redirects the default Index action to the local client path.
 */
using Microsoft.AspNetCore.Mvc;

namespace Welletec.Polynom.Web.Server.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            return LocalRedirectPermanent("~/client/");
        }
    }
}
