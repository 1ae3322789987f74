using Microsoft.AspNetCore.Mvc;

namespace Welletec.Polynom.Web.Server.Controllers
{
    /// <summary>
    /// These are browser shortcuts into the static documentation. Both actions are hidden from the
    /// API explorer.
    /// </summary>
    public class DocsController : Controller
    {
        /// <summary>
        /// Перенаправляет по пути до директории с документацией.
        /// </summary>
        [Route("docs")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult Index()
        {
            // A permanent redirect may be cached by browsers, so changing this target later may
            // not reach clients that have already followed it.
            return LocalRedirectPermanent("~/docs/index.html");
        }

        /// <summary>
        /// Перенаправляет по пути до директории с sdk.
        /// </summary>
        [Route("docs/sdk")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult Sdk()
        {
            return LocalRedirectPermanent("~/sdk/index.html");
        }
    }
}
