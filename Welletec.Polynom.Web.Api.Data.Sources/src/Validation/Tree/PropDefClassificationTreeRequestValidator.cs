/*
 * Validates a property-definition classification tree request with FluentValidation; only Options
 * and FilterOptions are checked, and each must be non-null and a defined enum member.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

/// <summary>
/// Валидатор запроса получения списка свойств классифкатора области влияния
/// </summary>
public class PropDefClassificationTreeRequestValidator : AbstractValidator<IPropDefClassificationTreeRequest>
{
    /// <inheritdoc cref="PropDefClassificationTreeRequestValidator"/>
    public PropDefClassificationTreeRequestValidator()
    {
        RuleFor(x => x.Options).NotNull().IsInEnum();
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
        // The paging values have no validators attached, so any number passes.
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
