using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.MeasureEntity
{
    /// <summary>
    /// Валидация запроса на получение физической величины по коду
    /// </summary>
    public class GetByCodeMeasureEntityRequestValidator : AbstractValidator<GetByCodeMeasureEntityRequest>
    {
    }
}
