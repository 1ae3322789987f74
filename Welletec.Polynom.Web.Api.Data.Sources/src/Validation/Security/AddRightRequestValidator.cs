/*
 * Checks a request to grant a right: an access subject and a structure item must both be present,
 * each with a positive object id and a type id that is a defined enum member. The member rules are
 * conditioned on their parent being non-null, so they never read through a missing object.
 */
using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Security;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Security
{
    /// <summary>
    /// Валидатор запроса на наложение прав.
    /// </summary>
    public class AddRightRequestValidator : AbstractValidator<IAddRightRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="AddRightRequestValidator"/>.
        /// </summary>
        public AddRightRequestValidator()
        {
            RuleFor(x => x.AccessSubject)
                .NotEmpty();

            // NotEmpty rejects 0, the default value, and GreaterThan(0) also rejects negatives; 0
            // fails both checks, while -5 fails only the second.
            RuleFor(x => x.AccessSubject.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.AccessSubject != null);

            RuleFor(x => x.AccessSubject.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.AccessSubject != null);

            RuleFor(x => x.StructureItem)
                .NotEmpty();

            RuleFor(x => x.StructureItem.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.StructureItem != null);

            RuleFor(x => x.StructureItem.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.StructureItem != null);
        }
    }
}
