using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

/// <summary>
/// Валидатор запроса получения дерева классификатора области действия свойства
/// </summary>
public class ScopeClassificationTreeRequestValidator : AbstractValidator<IScopeClassificationTreeRequest>
{
    /// <inheritdoc cref="ScopeClassificationTreeRequestValidator"/>
    public ScopeClassificationTreeRequestValidator()
    {
        // Both option fields must be defined enum members; an undefined numeric value fails.
        RuleFor(x => x.Options).NotNull().IsInEnum();
        // The filter string has no rule, so any value, including none, passes.
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
    }
}
