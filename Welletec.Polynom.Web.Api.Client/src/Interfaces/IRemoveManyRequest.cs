using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело группового запроса на удаление.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveManyRequest))]
public interface IRemoveManyRequest : IWebApiRequest
{
    /// <summary>
    /// Список идентификаторов удаляемых объектов.
    /// </summary>
    List<IIdentifiableObject> Identifiers { get; set; }
}
