/*
 * Names the view, auto-save and nested additional-option properties of a user-options update
 * without chaining any check onto them, so this validator accepts every request.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.UserOptions;

public class UserOptionsEditRequestValidator : AbstractValidator<UpdateUserOptionsRequest>
{
    public UserOptionsEditRequestValidator()
    {
        this.RuleFor(x => x.ViewApplicableOnly);
        this.RuleFor(x => x.ObjectAutoSave);
        this.RuleFor(x => x.AdditionalUserOptions);
    }
}
