/*
 * Validates a request that sets property values from links. It requires an owner with a positive
 * object id and a declared type, and a non-empty property collection in which every element is
 * non-empty.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyOwner
{
    /// <summary>
    /// Класс для проверки данных в запросе на установку значения свойств на основе связей
    /// </summary>
    public class SetLinkedPropertyValuesRequestValidator : AbstractValidator<ISetLinkedPropertyValuesRequest>
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public SetLinkedPropertyValuesRequestValidator()
        {
            this.RuleFor(x => x.Owner)
                .NotEmpty();
            // The When condition skips this check when Owner is null, so a missing owner is
            // reported once by the rule above.
            this.RuleFor(x => x.Owner.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.Owner != null);
            this.RuleFor(x => x.Owner.TypeId)
                .IsInEnum()
                .When(x => x.Owner != null);
            this.RuleFor(x => x.Properties)
                .NotEmpty();
            // RuleForEach checks each element on its own, so a single empty element fails even
            // when the collection passes the rule above.
            this.RuleForEach(x => x.Properties)
                .NotEmpty();
        }
    }
}
