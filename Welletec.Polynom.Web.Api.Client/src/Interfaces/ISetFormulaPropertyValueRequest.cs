using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на установку/сброс формул для значений свойств независимо.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetFormulaPropertyValueRequest))]
public interface ISetFormulaPropertyValueRequest : IWebApiRequest
{
    /// <summary>
    /// Объект, владеющий свойствами.
    /// </summary>
    IIdentifiableObject Owner { get; set; }

    /// <summary>
    /// Список свойств для добавления/удаления формул независимо.
    /// </summary>
    List<IFormulaPropertyValueItem> Properties { get; set; }
}
