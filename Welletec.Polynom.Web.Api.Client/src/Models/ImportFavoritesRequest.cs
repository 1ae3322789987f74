using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос импорта избранного
/// </summary>
public class ImportFavoritesRequest : WebApiRequest, IImportFavoritesRequest
{
    /// <summary>
    /// Файл избранного (XML) в кодировке Base64
    /// </summary>
    public string XmlBase64 { get; set; } = string.Empty;
}
