/*
 * Validates requests to find a child classification node, requiring both the original object and
 * the parent object to be present, each with a positive ObjectId and a defined TypeId.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class FindChildNodeRequestValidator : AbstractValidator<FindChildClassificationNodeRequest>
{
    public FindChildNodeRequestValidator()
    {
        RuleFor(x => x.OriginalObject).NotEmpty();

        // An ObjectId of 0 fails both NotEmpty and GreaterThan(0), while -3 fails only
        // GreaterThan(0).
        RuleFor(x => x.OriginalObject.ObjectId).NotEmpty().GreaterThan(0);

        RuleFor(x => x.OriginalObject.TypeId).NotNull().IsInEnum();

        RuleFor(x => x.ParentObject).NotEmpty();

        RuleFor(x => x.ParentObject.ObjectId).NotEmpty().GreaterThan(0);

        RuleFor(x => x.ParentObject.TypeId).NotNull().IsInEnum();
    }
}
