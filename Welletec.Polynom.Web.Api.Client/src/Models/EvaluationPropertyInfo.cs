using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Сведения о вычислении значения свойства: назначенная формула, формула и признак использования значения свойства
/// </summary>
public class EvaluationPropertyInfo : IEvaluationPropertyInfo
{
    /// <summary>
    /// Назначенная формула
    /// </summary>
    public IAppointedFormula? AppointedFormula { get; set; }

    /// <summary>
    /// Формула
    /// </summary>
    public IFormula? Formula { get; set; }

    /// <summary>
    /// Использовать значение свойства вместо вычисления
    /// </summary>
    public bool UsePropertyValue { get; set; }
}
