/*
 * Checks a linked-property request: the owner, the linked element and the definition must each be
 * present, with a positive object id and a type id that is a defined enum value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyOwner;

/// <summary>
/// Validator of a request to get a linked value
/// </summary>
public class LinkedPropertyValueRequestValidator : AbstractValidator<GetLinkedPropertyRequest>
{
    /// <summary>
    /// Primary constructor
    /// </summary>
    public LinkedPropertyValueRequestValidator()
    {
        RuleFor(x => x.Owner).NotEmpty();
        // NotEmpty only rejects the default 0, so an id of -5 would pass it; GreaterThan(0) is
        // what rejects negatives.
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
        // IsInEnum rejects numbers cast to the enum that match no declared member.
        RuleFor(x => x.Owner.TypeId).IsInEnum();
        RuleFor(x => x.LinkedElement).NotEmpty();
        RuleFor(x => x.LinkedElement.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.LinkedElement.TypeId).IsInEnum();
        RuleFor(x => x.Definition).NotEmpty();
        RuleFor(x => x.Definition.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Definition.TypeId).IsInEnum();
    }
}
