/*
 * Validates a request for the children of a property-search node. The node is required, and its id
 * fields are checked only when it is present. The owner scope is optional and is checked only when
 * supplied, while the values and the condition must both be non-null.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree
{
    public class PropertySearchNodeChildrenRequestValidator : AbstractValidator<PropertySearchNodeChildrenRequest>
    {
        public PropertySearchNodeChildrenRequestValidator()
        {
            RuleFor(x => x.NodeObject).NotEmpty();
            // The When guard keeps these rules from reading through a null node, so a missing
            // NodeObject is reported once, by the NotEmpty rule above.
            RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.NodeObject != null);
            RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum().When(x => x.NodeObject != null);

            // An absent owner scope passes; one that is supplied with, for example, ObjectId 0 is
            // rejected by the rules below.
            When(
                x => x.OwnerScope != null,
                () =>
                {
                    RuleFor(x => x.OwnerScope.ObjectId).NotEmpty().GreaterThan(0);
                    RuleFor(x => x.OwnerScope.TypeId).NotNull().IsInEnum();
                });

            RuleFor(x => x.Values).NotNull();

            RuleFor(x => x.Condition).NotNull();

            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
