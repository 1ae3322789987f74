/*
 * Checks a request for a single classification node. Each failure reports its own message, and the
 * type error comes from the localized error resources.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Localization.Resources;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса <see cref="ScopeClassificationNodeRequest"/>
/// </summary>
public class ScopeClassificationNodeRequestValidator : AbstractValidator<ScopeClassificationNodeRequest>
{
    /// <summary>
    /// Создаёт экземпляр класса <see cref="ScopeClassificationNodeRequestValidator"/>
    /// </summary>
    public ScopeClassificationNodeRequestValidator()
    {
        RuleFor(x => x.NodeObject)
            .NotNull()
            .WithMessage("Идентификатор узла должен быть указан.");

        // Reading ObjectId or TypeId on a null node would fail, so these rules run only when the
        // null check above passes. A null node therefore yields just its one error.
        When(x => x.NodeObject is not null, () =>
        {
            RuleFor(x => x.NodeObject.ObjectId)
                .GreaterThan(0)
                .WithMessage("Идентификатор элемента должен быть указан.");

            RuleFor(x => x.NodeObject.TypeId)
                .IsInEnum()
                .WithMessage(ErrorStrings.InvalidObjectType);
        });
    }
}
