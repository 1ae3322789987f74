using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на переименовывание файла.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RenameFileRequest))]
public interface IRenameFileRequest : IWebApiRequest
{
    /// <summary>
    /// Файл, который подлежит переименованию.
    /// </summary>
    IIdentifiableObject File { get; set; }

    /// <summary>
    /// Новое имя файла.
    /// </summary>
    string? FileName { get; set; }
}
