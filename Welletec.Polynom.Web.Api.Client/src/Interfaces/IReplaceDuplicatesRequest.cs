using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса для операции заменить дубликаты.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ReplaceDuplicatesRequest))]
public interface IReplaceDuplicatesRequest : IWebApiRequest
{
    /// <summary>
    /// Список моделей дубликатов для замены.
    /// </summary>
    List<IDuplicateObjectItem> DuplicateItems { get; set; }
}
