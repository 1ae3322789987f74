using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using System.Text.Json.Serialization;
using Welletec.Polynom.Export.Models.Request;

namespace Welletec.Polynom.Export.Interfaces.Request;

/// <inheritdoc />
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DownloadExportFilesRequest))]
public interface IDownloadExportFilesRequest : IExportFilesRequest
{

}
