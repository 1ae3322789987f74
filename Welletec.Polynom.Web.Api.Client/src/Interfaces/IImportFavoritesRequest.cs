using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос импорта избранного
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ImportFavoritesRequest))]
public interface IImportFavoritesRequest : IWebApiRequest
{
    /// <summary>
    /// Файл избранного (XML) в кодировке Base64
    /// </summary>
    string XmlBase64 { get; set; }
}
