/*
 * Registers the user option properties with no checks. AdditionalUserOptions has no nested
 * validator set here, so this class does not inspect its contents.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.UserOptions;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.UserOptions
{
    /// <inheritdoc />
    public class UserOptionsEditRequestValidator : AbstractValidator<IUpdateUserOptionsRequest>
    {
        public UserOptionsEditRequestValidator()
        {
            RuleFor(x => x.ViewApplicableOnly);
            RuleFor(x => x.ObjectAutoSave);
            RuleFor(x => x.AdditionalUserOptions);
        }
    }
}
