/*
 * Validates a property search request in which OwnerScope is optional; only a supplied OwnerScope
 * must have a positive object id and a defined enum type id.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Search;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Data;

/// <inheritdoc />
public class PropertySearchRequestValidator : AbstractValidator<IPropertySearchRequest>
{
    /// <inheritdoc />
    public PropertySearchRequestValidator()
    {
        RuleFor(x => x.Condition);
        // This block-level When guards both nested rules, so a null OwnerScope passes instead of
        // being dereferenced.
        When(x => x.OwnerScope != null, () =>
        {
            RuleFor(x => x.OwnerScope.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
            RuleFor(x => x.OwnerScope.TypeId)
                .NotEmpty()
                .NotNull()
                .IsInEnum();
        });
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
        RuleFor(x => x.Values);
    }
}
