using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на удаление связи между объектом (стадией согласования), владеющим списком, и ссылочным списком.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveOwnerRestrictedListRequest))]
public interface IRemoveOwnerRestrictedListRequest : IIdentifierRequest
{
    /// <summary>
    /// Объект, владеющий свойством-списком или стадия согласования (владелец - в свойствах владельца).
    /// </summary>
    IIdentifiableObject Owner { get; set; }
}
