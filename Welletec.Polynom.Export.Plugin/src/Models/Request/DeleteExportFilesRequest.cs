using Welletec.Polynom.Export.Interfaces.Request;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;

namespace Welletec.Polynom.Export.Models.Request;

/// <inheritdoc/>
public class DeleteExportFilesRequest : WebApiRequest, IDeleteExportFilesRequest
{
    /// <inheritdoc/>
    public List<int?> ObjectIds { get; set; } = new List<int?>();

}
