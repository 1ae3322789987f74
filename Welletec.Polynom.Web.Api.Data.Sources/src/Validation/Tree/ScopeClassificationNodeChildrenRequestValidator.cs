/*
 * Validates a request for the children of a scope classification tree node: the parent node needs
 * a positive id and a defined type enum, and Options and FilterOptions must be defined enum
 * values. The filter text and the paging values go unchecked.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

/// <summary>
/// Валидатор запроса получения дочерних узлов для узла дерева классификатора области действия
/// </summary>
public class ScopeClassificationNodeChildrenRequestValidator : AbstractValidator<IScopeClassificationNodeChildrenRequest>
{
    /// <inheritdoc cref="ScopeClassificationNodeChildrenRequestValidator"/>
    public ScopeClassificationNodeChildrenRequestValidator()
    {
        RuleFor(x => x.ParentNodeObject).NotEmpty();
        // An id of 0 gives two errors, one from NotEmpty and one from GreaterThan, while an id of
        // 7 passes both.
        RuleFor(x => x.ParentNodeObject.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.ParentNodeObject.TypeId).NotNull().IsInEnum();
        RuleFor(x => x.Options).NotNull().IsInEnum();
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
