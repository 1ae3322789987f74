using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

/// <summary>
/// Валидатор запроса получения узла класификатора области действия свойства
/// </summary>
public class ScopeClassificationNodeRequestValidator : AbstractValidator<IScopeClassificationNodeRequest>
{
    /// <inheritdoc cref="ScopeClassificationNodeRequestValidator"/>
    public ScopeClassificationNodeRequestValidator()
    {
        // Only the id and type are checked. An id of 0 or below fails, and the type must be a
        // defined enum member.
        RuleFor(x => x.NodeObject.ObjectId).GreaterThan(0);
        RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum();
    }
}
