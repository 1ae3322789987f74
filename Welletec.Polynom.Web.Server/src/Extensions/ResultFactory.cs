/*
 * Holds one shared JSON result whose body carries the 401 status code and a message.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc;

namespace Welletec.Polynom.Web.Server.Extensions;

public static class ResultFactory
{
    public static JsonResult Unauthorized = new(new
    {
        code = HttpStatusCode.Unauthorized,
        message = "Unauthorized"
    });
}
