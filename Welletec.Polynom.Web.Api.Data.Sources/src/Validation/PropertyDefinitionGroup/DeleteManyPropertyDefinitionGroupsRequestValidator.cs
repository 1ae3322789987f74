/*
 * Validates a bulk group deletion request by checking the list and each id in it.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinitionGroup;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyDefinitionGroup
{
    public class DeleteManyPropertyDefinitionGroupsRequestValidator : AbstractValidator<IDeleteManyPropertyDefinitionGroupsRequest>
    {
        public DeleteManyPropertyDefinitionGroupsRequestValidator()
        {
            RuleFor(x => x.GroupIds).NotEmpty();
            // Each element is checked separately, so a list such as [4, 0] fails only on its
            // second entry.
            RuleForEach(x => x.GroupIds).NotEmpty().GreaterThan(0);
        }
    }
}
