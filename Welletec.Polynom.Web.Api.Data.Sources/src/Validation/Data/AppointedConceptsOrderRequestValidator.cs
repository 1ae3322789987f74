/*
 * Rejects a reorder request when its appointed-concept list is null, when any item in the list is
 * not above 0, or when its object id is 0 or negative.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Concept;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Data
{
    /// <summary>
    /// Проверка запроса на изменение порядка
    /// </summary>
    public class AppointedConceptsOrderRequestValidator : AbstractValidator<IAppointedConceptsOrderRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="AppointedConceptsOrderRequestValidator"/>
        /// </summary>
        public AppointedConceptsOrderRequestValidator()
        {
            RuleFor(x => x.AppointedConcepts)
                .NotNull();

            // A null list produces no per-item errors here, so only the NotNull rule above reports
            // a missing list.
            RuleForEach(x => x.AppointedConcepts)
                .GreaterThan(0);

            RuleFor(x => x.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
        }
    }
}
