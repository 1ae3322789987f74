/*
 * Checks a request for the access right on a concept: a positive concept id, a group identifier
 * with a positive object id and a defined enum type id, and a non-null right.
 */
using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Security;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Security
{
    /// <summary>
    /// Валидатор запроса права доступа на концепцию.
    /// </summary>
    public class ConceptRightSettingsRequestValidator : AbstractValidator<IConceptRightSettingsRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="ConceptRightSettingsRequestValidator"/>.
        /// </summary>
        public ConceptRightSettingsRequestValidator()
        {
            // A concept id of 0 fails both checks, while a negative one fails only GreaterThan.
            RuleFor(x => x.ConceptId)
                .NotEmpty()
                .GreaterThan(0);

            RuleFor(x => x.GroupIdentifier)
                .NotEmpty();

            RuleFor(x => x.GroupIdentifier.ObjectId)
                .NotEmpty()
                .GreaterThan(0);

            RuleFor(x => x.GroupIdentifier.TypeId)
                .NotNull()
                .IsInEnum();

            RuleFor(x => x.Right)
                .NotNull();
        }
    }
}
