using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на изменение связи между объектом или стадией согласования, владеющим списком, и ссылочного списка.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetItemRestrictedListRequest))]
public interface ISetItemRestrictedListRequest : IIdentifierRequest
{
    /// <summary>
    /// Объект, владеющий свойством-списком или стадия согласования (владелец - в свойствах владельца).
    /// </summary>
    IIdentifiableObject Owner { get; set; }

    /// <summary>
    /// Состояние связи указанного значения списка с объектом. null - удалить связь; true - связать значение; false - не связывать.
    /// </summary>
    Optional<bool> Value { get; set; }
}
