/*
 * Checks a request for a whole classification tree. Unlike the node-level requests it names no
 * parent node, so only the options and filter options are checked, each against its enum's
 * declared values.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса <see cref="ScopeClassificationTreeRequest"/>
/// </summary>
public class ScopeClassificationTreeRequestValidator : AbstractValidator<ScopeClassificationTreeRequest>
{
    /// <summary>
    /// Создаёт экземпляр класса <see cref="ScopeClassificationTreeRequestValidator"/>
    /// </summary>
    public ScopeClassificationTreeRequestValidator()
    {
        RuleFor(x => x.Options)
            .NotNull()
            .IsInEnum();

        RuleFor(x => x.FilterString);

        RuleFor(x => x.FilterOptions)
            .NotNull()
            .IsInEnum();
    }
}
