/*
 * The request naming a file to download. Unlike most requests here, it does not derive from
 * IWebApiRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс-обертка для входных параметров метода вебапи Action/downloadFile
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DownloadFileRequest))]
public interface IDownloadFileRequest
{
    /// <summary>
    /// A non-nullable name and the only field the request carries.
    /// </summary>
    string FileName { get; set; }
}
