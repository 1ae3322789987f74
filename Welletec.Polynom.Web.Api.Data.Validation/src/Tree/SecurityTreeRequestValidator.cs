/*
 * Checks a request for the security tree itself, which takes no parent node; the filter options
 * must hold a value declared in their enum type.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <inheritdoc/>
public class SecurityTreeRequestValidator : AbstractValidator<SecurityTreeRequest>
{
    /// <summary>
    /// Создаёт экземпляр класса <see cref="SecurityTreeRequestValidator"/>
    /// </summary>
    public SecurityTreeRequestValidator()
    {
        RuleFor(x => x.FilterString);

        RuleFor(x => x.FilterOptions)
            .NotNull()
            .IsInEnum();

        RuleFor(x => x.PageNumber);

        RuleFor(x => x.PageSize);
    }
}
