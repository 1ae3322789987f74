/*
 * Validates a request to save a stored search condition: OwnerScope is required, with a positive
 * object id and a defined enum type id, and Name must be given.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Search;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Data;

/// <inheritdoc />
public class PropertySearchSaveRequestValidator : AbstractValidator<ICreateStoredConditionRequest>
{
    /// <inheritdoc />
    public PropertySearchSaveRequestValidator()
    {
        RuleFor(x => x.OwnerScope)
            .NotEmpty();
        RuleFor(x => x.OwnerScope.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.OwnerScope != null);
        RuleFor(x => x.OwnerScope.TypeId)
            .NotEmpty()
            .NotNull()
            .IsInEnum()
            .When(x => x.OwnerScope != null);
        // For a string, NotEmpty rejects null, empty and whitespace-only names.
        RuleFor(x => x.Name)
            .NotEmpty();
    }
}
