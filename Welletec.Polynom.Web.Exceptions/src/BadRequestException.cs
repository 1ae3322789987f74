/*
 * Raises 400 errors by passing HttpStatusCode.BadRequest to ApiException, with messages taken from
 * localized resources. The factories give fixed messages, except three that format a caller's
 * value into the text.
 */
using System.Net;
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// The request asks for something that cannot be done: answered with 400.
/// </summary>
public class BadRequestException : ApiException
{
    /// <summary>
    /// The parameterless constructor chains to the message constructor, so every instance carries
    /// the BadRequest status.
    /// </summary>
    public BadRequestException() : this(ErrorStrings.BadRequest)
    {
    }

    public BadRequestException(string message) : base(HttpStatusCode.BadRequest, message)
    {
    }

    /// <summary>
    /// Code stays ErrorCodes.Unknown for all of these, since no constructor or factory sets it.
    /// </summary>
    public static BadRequestException IncorrectPropertyDefinitionType() => new(ErrorStrings.IncorrectPropertyDefinitionType);

    public static BadRequestException IncorrectTicketType() => new(ErrorStrings.IncorrectTicketType);

    public static BadRequestException IncorrectType() => new(ErrorStrings.IncorrectType);

    public static BadRequestException InvalidComparingOperation() => new(ErrorStrings.InvalidComparingOperation);

    public static BadRequestException InvalidIdentifier() => new(ErrorStrings.InvalidIdentifier);

    /// <summary>
    /// InvalidValueReference, WrongFormula and WrongValue use string.Format, so a null argument
    /// leaves its slot empty rather than throwing.
    /// </summary>
    public static BadRequestException InvalidValueReference(string name) =>
        new(string.Format(ErrorStrings.InvalidValueReference, name));

    public static BadRequestException NotLocateableObject() => new(ErrorStrings.NotLocateableObject);

    public static BadRequestException PropertyQualifierCannotBeAdded() => new(ErrorStrings.PropertyQualifierCannotBeAdded);

    public static BadRequestException PropertyQualifierCannotBeDeleted() => new(ErrorStrings.PropertyQualifierCannotBeDeleted);

    public static BadRequestException WrongFormula(string message) => new(string.Format(ErrorStrings.WrongFormula, message));

    public static BadRequestException WrongValue(string name) => new(string.Format(ErrorStrings.WrongValue, name));
}
