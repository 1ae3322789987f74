/*
 * Checks a security tree request, and only FilterOptions is constrained: it must be a defined
 * member of its enum, so an integer cast to that enum with no matching member fails.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

///<summary>Валидатор запроса списка дерева безопасности</summary>
public class SecurityTreeRequestValidator : AbstractValidator<ISecurityTreeRequest>
{
    /// <inheritdoc cref="SecurityTreeRequestValidator"/>
    public SecurityTreeRequestValidator()
    {
        this.RuleFor(x => x.FilterString);
        this.RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
        this.RuleFor(x => x.PageNumber);
        this.RuleFor(x => x.PageSize);
    }
}
