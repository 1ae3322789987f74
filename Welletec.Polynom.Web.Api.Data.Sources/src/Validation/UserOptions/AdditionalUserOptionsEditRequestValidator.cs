/*
 * Registers the three restricted-list option properties with no checks attached. This validator
 * therefore accepts any combination of flags and any list, including a null one.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.UserOptions;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.UserOptions
{
    /// <inheritdoc />
    public class AdditionalUserOptionsEditRequestValidator : AbstractValidator<IUpdateAdditionalUserOptionsRequest>
    {
        public AdditionalUserOptionsEditRequestValidator()
        {
            RuleFor(x => x.IsWithoutAllRestrictedLists);
            RuleFor(x => x.IsSuitableForAllRestrictedLists);
            RuleFor(x => x.UserOptionsForRestrictedLists);
        }
    }
}
