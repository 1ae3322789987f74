using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса для операции замены новой версией файла.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ReplaceRequest))]
public interface IReplaceRequest : IWebApiRequest
{
    /// <summary>
    /// Файл, который заменяется новой версией.
    /// </summary>
    IIdentifiableObject? File { get; set; }

    /// <summary>
    /// Имя файла со временным идентификатором. Полученное имя файла при загрузке файла в хранилище временных файлов.
    /// </summary>
    string? TemporaryFileName { get; set; }
}
