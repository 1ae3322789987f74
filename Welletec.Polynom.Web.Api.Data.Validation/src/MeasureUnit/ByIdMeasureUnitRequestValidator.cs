using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.MeasureUnit
{
    /// <summary>
    /// Валидатор запроса единицы измерения по ее id.
    /// </summary>
    public class ByIdMeasureUnitRequestValidator : AbstractValidator<GetByIdMeasureUnitRequest>
    {
        /// <summary>
        /// Валидатор запроса единицы измерения по ее id.
        /// </summary>
        public ByIdMeasureUnitRequestValidator()
        {
            // Both rules fail for 0; negative ids fail only GreaterThan.
            RuleFor(x => x.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
            // NotNull matters only if TypeId is nullable; IsInEnum then rejects undefined numeric
            // values.
            RuleFor(x => x.TypeId)
                .NotNull()
                .IsInEnum();
        }
    }
}
