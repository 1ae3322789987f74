/*
 * Empty concrete class that implements the web API request marker interface.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base
{
    public class WebApiRequest : IWebApiRequest
    {
    }
}
