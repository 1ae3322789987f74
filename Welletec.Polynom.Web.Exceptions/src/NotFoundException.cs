using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// What the request names does not exist: answered with 404.
/// </summary>
public class NotFoundException : AppException
{
    public NotFoundException() : this(ErrorStrings.NotFound)
    {
    }

    public NotFoundException(string message) : base(message)
    {
    }
}
