namespace Welletec.Polynom.Export.Interfaces.Request;

/// <inheritdoc />
public interface IDeleteExportFilesRequest : IExportFilesRequest
{

}
