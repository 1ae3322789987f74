using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на удаление списка концептов у объекта, владеющего назначениями.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveManyOwnConceptsRequest))]
public interface IRemoveManyOwnConceptsRequest : IRemoveManyRequest
{
    /// <summary>
    /// Объект, владеющий списком назначений.
    /// </summary>
    IIdentifiableObject Owner { get; set; }
}
