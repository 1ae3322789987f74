/*
 * Empty model class implementing IWebApiResponse; it declares no members.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class WebApiResponse : IWebApiResponse
    {
    }
}
