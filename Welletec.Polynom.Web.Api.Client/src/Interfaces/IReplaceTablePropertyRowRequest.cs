using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на изменение позиции строки в таблице в составе типовых элементов.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ReplaceTablePropertyRowRequest))]
public interface IReplaceTablePropertyRowRequest : IRemoveTablePropertyRowRequest
{
    /// <summary>
    ///  Позиция строки.
    /// </summary>
    int NewPosition { get; set; }
}
