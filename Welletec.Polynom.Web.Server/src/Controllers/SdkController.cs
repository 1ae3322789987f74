/*
 * Answers the sdk route with a permanent local redirect to the index page under the sdk path, and
 * keeps the route out of the API description.
 */
using Microsoft.AspNetCore.Mvc;

namespace Welletec.Polynom.Web.Server.Controllers
{
    public class SdkController : Controller
    {
        /// <summary>
        /// Перенаправляет по пути до index.
        /// </summary>
        [Route("sdk")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult Index()
        {
            return LocalRedirectPermanent("~/sdk/index.html");
        }
    }
}
