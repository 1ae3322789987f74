/*
 * Rejects a property-link removal request that has no owner or no identifier list.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyOwner;

/// <summary>
/// Валидатор запроса на удаление связей со свойствами
/// </summary>
public class RemoveManyOwnPropertiesRequestValidator : AbstractValidator<RemoveManyOwnPropertiesRequest>
{
    public RemoveManyOwnPropertiesRequestValidator()
    {
        RuleFor(x => x.Owner)
            .NotEmpty();

        // A null list fails, but an empty one passes because NotNull does not check the count.
        RuleFor(x => x.Identifiers)
            .NotNull();
    }
}
