using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Сведения о вычислении значения свойства: назначенная формула, формула и признак использования значения свойства
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EvaluationPropertyInfo))]
public interface IEvaluationPropertyInfo
{
    /// <summary>
    /// Назначенная формула
    /// </summary>
    IAppointedFormula? AppointedFormula { get; set; }

    /// <summary>
    /// Формула
    /// </summary>
    IFormula? Formula { get; set; }

    /// <summary>
    /// Использовать значение свойства вместо вычисления
    /// </summary>
    bool UsePropertyValue { get; set; }
}
