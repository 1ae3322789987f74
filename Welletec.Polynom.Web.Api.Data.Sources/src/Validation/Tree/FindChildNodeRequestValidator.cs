/*
 * Requires both the original and the parent object of a find-child-classification-node request to
 * be present, each with a positive ObjectId and a TypeId defined in its enum.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class FindChildNodeRequestValidator : AbstractValidator<IFindChildClassificationNodeRequest>
{
    public FindChildNodeRequestValidator()
    {
        RuleFor(x => x.OriginalObject).NotEmpty();
        RuleFor(x => x.OriginalObject.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.OriginalObject.TypeId).NotNull().IsInEnum();
        RuleFor(x => x.ParentObject).NotEmpty();
        RuleFor(x => x.ParentObject.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.ParentObject.TypeId).NotNull().IsInEnum();
    }
}
