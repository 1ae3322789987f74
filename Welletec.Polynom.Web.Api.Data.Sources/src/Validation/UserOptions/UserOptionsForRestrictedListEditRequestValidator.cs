/*
 * Validates a single restricted-list option entry. ObjectId must be above zero, so 0 and negatives
 * fail, while IsEnabled has no check and accepts any value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.UserOptions;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.UserOptions
{
    public class UserOptionsForRestrictedListEditRequestValidator : AbstractValidator<IUpdateUserOptionsForRestrictedListRequest>
    {   
        public UserOptionsForRestrictedListEditRequestValidator() 
        {
            RuleFor(x => x.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
            RuleFor(x => x.IsEnabled);
        }
    }
}
