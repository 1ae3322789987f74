using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на удаление колонки.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveColumnRequest))]
public interface IRemoveColumnRequest : IWebApiRequest
{
    /// <summary>
    /// Колонка
    /// </summary>
    IIdentifiableObject ColumnIdentifier { get; set; }

    /// <summary>
    /// Группа определений аспекта.
    /// </summary>
    IIdentifiableObject Identifier { get; set; }
}
