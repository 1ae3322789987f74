/*
 * Validates a request that sets an external formula. Both the definition and the owner reference
 * must be present, each with a positive object id and a type id that is a declared enum value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyOwner
{
    /// <summary>
    /// Класс для проверки данных в запросе для установки внешней формулы
    /// </summary>
    public class SetExternalFormulaRequestValidator : AbstractValidator<ISetExternalFormulaRequest>
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public SetExternalFormulaRequestValidator()
        {
            this.RuleFor(x => x.Definition)
                .NotEmpty();
            // NotEmpty rejects 0, and GreaterThan(0) also rejects negative values, so an id of -5
            // fails only the second check while 0 fails both.
            this.RuleFor(x => x.Definition.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
            // IsInEnum fails for a number cast to the enum type that matches no declared member.
            this.RuleFor(x => x.Definition.TypeId)
                .IsInEnum();
            this.RuleFor(x => x.Owner)
                .NotEmpty();
            this.RuleFor(x => x.Owner.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
            this.RuleFor(x => x.Owner.TypeId)
                .IsInEnum();
        }
    }
}
