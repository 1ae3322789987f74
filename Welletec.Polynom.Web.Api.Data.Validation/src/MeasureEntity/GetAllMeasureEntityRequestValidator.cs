using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.MeasureEntity
{
    /// <summary>
    /// Запрос на получение физичских величин.
    /// </summary>
    public class GetAllMeasureEntityRequestValidator : AbstractValidator<GetAllMeasureEntityRequest>
    {
    }
}
