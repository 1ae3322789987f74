/*
 * Declares rules for the two restricted-list flags and the per-list option collection of an
 * additional-options update; with nothing chained onto them, none of these rules can fail.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.UserOptions;

public class AdditionalUserOptionsEditRequestValidator : AbstractValidator<UpdateAdditionalUserOptionsRequest>
{
    public AdditionalUserOptionsEditRequestValidator()
    {
        this.RuleFor(x => x.IsWithoutAllRestrictedLists);
        this.RuleFor(x => x.IsSuitableForAllRestrictedLists);
        this.RuleFor(x => x.UserOptionsForRestrictedLists);
    }
}
