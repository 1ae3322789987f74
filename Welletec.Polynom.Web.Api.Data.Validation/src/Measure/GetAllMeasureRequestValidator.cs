using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Measure
{
    /// <summary>
    /// Запрос на получение множества ед. измерений.
    /// </summary>
    public class GetAllMeasureRequestValidator : AbstractValidator<GetAllMeasureRequest>
    {
    }
}
