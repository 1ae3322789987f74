using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// The object named in the request is not of a type the action works with.
/// </summary>
public class InvalidObjectTypeException : BadRequestException
{
    public InvalidObjectTypeException() : this(ErrorStrings.InvalidObjectType)
    {
    }

    public InvalidObjectTypeException(string message) : base(message)
    {
    }
}
