using System.Text.Json.Serialization;
using Welletec.Polynom.Export.Models.Request;

namespace Welletec.Polynom.Export.Interfaces.Request;

/// <inheritdoc />
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteExportFilesRequest))]
public interface IDeleteExportFilesRequest : IExportFilesRequest
{

}
