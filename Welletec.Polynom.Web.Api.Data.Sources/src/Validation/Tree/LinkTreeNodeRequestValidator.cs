/*
 * Accepts a link tree node request only when the element, link definition end and object ids are
 * all positive and the type id is a defined enum value.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class LinkTreeNodeRequestValidator : AbstractValidator<ILinkTreeNodeRequest>
{
    public LinkTreeNodeRequestValidator()
    {
        RuleFor(x => x.ElementId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.LinkDefinitionEndId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.TypeId).NotNull().IsInEnum();
    }
}
