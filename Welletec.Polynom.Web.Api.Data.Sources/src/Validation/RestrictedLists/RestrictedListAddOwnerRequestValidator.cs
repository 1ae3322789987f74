/*
 * Checks a request that adds an owner to a restricted list: the list's ObjectId and the owner's
 * ObjectId must be positive, and the owner's TypeId must be a defined enum member.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.RestrictedLists;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.RestrictedLists
{
    public class RestrictedListAddOwnerRequestValidator : AbstractValidator<IAddOwnerRestrictedListRequest>
    {
        public RestrictedListAddOwnerRequestValidator()
        {
            // An ObjectId of 0 fails NotEmpty, while -3 passes NotEmpty but fails GreaterThan.
            RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.Owner).NotNull();
            RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.Owner.TypeId).NotEmpty().IsInEnum().NotNull();
        }
    }
}
