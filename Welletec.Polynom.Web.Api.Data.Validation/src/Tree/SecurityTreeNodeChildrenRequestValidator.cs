/*
 * Checks a request for one page of children in the security tree. The parent node needs a positive
 * identifier and a declared type, and the filter options must be a declared enum value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <inheritdoc/>
public class SecurityTreeNodeChildrenRequestValidator : AbstractValidator<SecurityTreeNodeChildrenRequest>
{
    /// <summary>
    /// Создаёт экземпляр класса <see cref="SecurityTreeNodeChildrenRequestValidator"/>
    /// </summary>
    public SecurityTreeNodeChildrenRequestValidator()
    {
        RuleFor(x => x.ParentNodeObject)
            .NotEmpty();

        // An identifier of 0 fails both checks, while -1 fails only GreaterThan.
        RuleFor(x => x.ParentNodeObject.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.ParentNodeObject.TypeId)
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
