/*
 * Checks a request for one page of children of a classification node. The parent node needs a
 * positive identifier and a defined type, and the options and filter options must be defined enum
 * values.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса <see cref="ScopeClassificationNodeChildrenRequest"/>
/// </summary>
public class ScopeClassificationNodeChildrenRequestValidator : AbstractValidator<ScopeClassificationNodeChildrenRequest>
{
    /// <summary>
    /// Создаёт экземпляр класса <see cref="ScopeClassificationNodeChildrenRequestValidator"/>
    /// </summary>
    public ScopeClassificationNodeChildrenRequestValidator()
    {
        RuleFor(x => x.ParentNodeObject)
            .NotEmpty();

        RuleFor(x => x.ParentNodeObject.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        // IsInEnum rejects a number cast to the enum type that matches no declared member.
        RuleFor(x => x.ParentNodeObject.TypeId)
            .NotNull()
            .IsInEnum();

        RuleFor(x => x.Options)
            .NotNull()
            .IsInEnum();

        RuleFor(x => x.FilterString);

        RuleFor(x => x.FilterOptions)
            .NotNull()
            .IsInEnum();

        RuleFor(x => x.PageNumber);

        RuleFor(x => x.PageSize);
    }
}
