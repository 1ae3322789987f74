/*
 * Validates a request for child nodes in a property search tree: NodeObject and OwnerScope must be
 * present with positive ids and defined type enums, and Values and Condition must be non-null.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Search;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

/// <summary>
/// Валидатор запроса получения дочерних узлов кобъекта дерева классификатора свойств
/// </summary>
public class PropertySearchNodeChildrenRequestValidator : AbstractValidator<IPropertySearchNodeChildrenRequest>
{
    /// <summary>
    /// Инициализация нового экземпляра <see cref="PropertySearchNodeChildrenRequestValidator"/>
    /// </summary>
    public PropertySearchNodeChildrenRequestValidator()
    {
        RuleFor(x => x.NodeObject).NotEmpty();
        // When covers the whole chain, so a null NodeObject fails only the NotEmpty rule above. An
        // ObjectId of 0 fails both NotEmpty and GreaterThan, while -5 fails only GreaterThan.
        RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.NodeObject != null);
        RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum().When(x => x.NodeObject != null);
        RuleFor(x => x.OwnerScope).NotEmpty();
        RuleFor(x => x.OwnerScope.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.OwnerScope.TypeId).NotNull().IsInEnum();
        RuleFor(x => x.Values).NotNull();
        RuleFor(x => x.Condition).NotNull();
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
