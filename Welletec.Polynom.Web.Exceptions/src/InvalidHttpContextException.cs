using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// The data of the current HTTP request cannot be read.
/// </summary>
public class InvalidHttpContextException : AppException
{
    public InvalidHttpContextException() : base(ErrorStrings.InvalidHttpContext)
    {
    }
}
