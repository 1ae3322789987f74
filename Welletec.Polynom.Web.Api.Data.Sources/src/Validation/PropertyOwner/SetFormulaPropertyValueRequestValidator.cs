using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyOwner
{
    /// <summary>
    /// Класс для проверки данных в запросе на установку значения свойства с формулой
    /// </summary>
    public class SetFormulaPropertyValueRequestValidator : AbstractValidator<ISetFormulaPropertyValueRequest>
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public SetFormulaPropertyValueRequestValidator()
        {
            this.RuleFor(x => x.Owner)
                .NotEmpty();
            // Each rule reports its own failure, so one request can return several errors.
            this.RuleFor(x => x.Owner.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
            this.RuleFor(x => x.Owner.TypeId)
                .IsInEnum();
            // NotEmpty fails for both a null list and a list with no items.
            this.RuleFor(x => x.Properties)
                .NotEmpty();
            // Each item must be non-null and non-default; one bad entry fails the request.
            this.RuleForEach(x => x.Properties)
                .NotEmpty();
        }
    }
}
