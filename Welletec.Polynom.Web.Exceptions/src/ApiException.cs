using System.Net;
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// An error that the error handler answers with its own HTTP status.
/// </summary>
public class ApiException : AppException
{
    public ApiException(HttpStatusCode status, string message) : base(message)
    {
        Status = status;
    }

    public HttpStatusCode Status { get; }

    public static ApiException CreateAllPartSizesElementError() =>
        new(HttpStatusCode.InternalServerError, ErrorStrings.CreateAllPartSizesElementError);
}
