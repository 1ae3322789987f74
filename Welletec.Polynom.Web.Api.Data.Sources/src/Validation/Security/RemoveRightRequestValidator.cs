/*
 * Checks a request that removes a right: the access subject and the structure item must both be
 * present, each with a positive ObjectId and a defined, non-default TypeId.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Security;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Security
{
    public class RemoveRightRequestValidator : AbstractValidator<IRemoveRightRequest>
    {
        public RemoveRightRequestValidator()
        {
            RuleFor(x => x.AccessSubject).NotEmpty();
            RuleFor(x => x.AccessSubject.ObjectId).NotEmpty().GreaterThan(0);
            // IsInEnum rejects a TypeId cast from a number that has no matching member, and
            // NotEmpty rejects the enum's default value.
            RuleFor(x => x.AccessSubject.TypeId).NotEmpty().IsInEnum().NotNull();

            RuleFor(x => x.StructureItem).NotEmpty();
            RuleFor(x => x.StructureItem.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.StructureItem.TypeId).NotEmpty().IsInEnum().NotNull();
        }
    }
}
