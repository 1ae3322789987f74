using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.MeasureUnit
{
    /// <summary>
    /// Валидатор запроса единицы измерения на обновление единицы измерения
    /// </summary>
    public class MeasureUnitUpdateRequestValidator : AbstractValidator<UpdateMeasureUnitRequest>
    {
        /// <summary>
        ///  Валидатор запроса единицы измерения на обновление единицы измерения
        /// </summary>
        public MeasureUnitUpdateRequestValidator()
        {
            RuleFor(x => x.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
            // These fields have no condition, so any value, including null, passes; only ObjectId
            // is checked.
            RuleFor(x => x.Name);
            RuleFor(x => x.Code);
            RuleFor(x => x.Designation);
            RuleFor(x => x.FromBasicFactor);
            RuleFor(x => x.FromBasicOffset);
            RuleFor(x => x.CodeOkei);
            RuleFor(x => x.InternationalDesignationOkei);
            RuleFor(x => x.InternationalLiteralDesignation);
            RuleFor(x => x.LiteralDesignation);
        }
    }
}
