/*
 * Checks a request for a viewpoint tree node: the node must be present, with a positive identifier
 * and a declared type.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса <see cref="ViewpointTreeNodeRequest" />
/// </summary>
public class ViewpointTreeNodeRequestValidator : AbstractValidator<ViewpointTreeNodeRequest>
{
    /// <summary>
    /// Создаёт экземпляр класса <see cref="ViewpointTreeNodeRequestValidator" />
    /// </summary>
    public ViewpointTreeNodeRequestValidator()
    {
        RuleFor(x => x.NodeObject)
            .NotEmpty();

        // The When clause skips this rule for a null node, which NotEmpty above already reports,
        // so ObjectId is never read through a null reference.
        RuleFor(x => x.NodeObject.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.NodeObject != null);

        RuleFor(x => x.NodeObject.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.NodeObject != null);

        RuleFor(x => x.FilterString);

        RuleFor(x => x.PageNumber);

        RuleFor(x => x.PageSize);
    }
}
