/*
 * Defines the request body for creating an export file: the file name, the objects to export, and
 * a flag for whether linked elements are included. The JsonPolymorphic attributes let
 * System.Text.Json turn the interface into CreateExportFilesRequest, and it falls back to the base
 * type when the discriminator is unknown.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using System.Text.Json.Serialization;
using Welletec.Polynom.Export.Models.Request;

namespace Welletec.Polynom.Export.Interfaces.Request;

/// <summary>
/// Запрос на создание файла экспорта
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateExportFilesRequest))]
public interface ICreateExportFilesRequest : IWebApiRequest
{
    string ExportFileName { get; set; }
    List<IIdentifiableObject> IdentifiableObjects { get; set; }
    bool IsExportingLinkedElements { get; set; }
}
