/*
 * Checks a bulk group-deletion request: the id list must be non-empty and every id positive.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyDefinitionGroup;

/// <summary>
/// Валидатор <see cref="DeleteManyPropertyDefinitionGroupsRequestValidator"/>
/// </summary>
public class DeleteManyPropertyDefinitionGroupsRequestValidator : AbstractValidator<DeleteManyPropertyDefinitionGroupsRequest>
{
    /// <summary>
    /// Конструктор
    /// </summary>
    public DeleteManyPropertyDefinitionGroupsRequestValidator()
    {
        RuleFor(x => x.GroupIds)
            .NotEmpty();

        // Each element is checked on its own: for [4, 0, -2], 0 fails both rules and -2 fails
        // GreaterThan, and duplicates are not rejected.
        RuleForEach(x => x.GroupIds)
            .NotEmpty()
            .GreaterThan(0);
    }
}
