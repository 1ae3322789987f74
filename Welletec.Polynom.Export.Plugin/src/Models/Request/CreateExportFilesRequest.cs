using Welletec.Polynom.Export.Interfaces.Request;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;

namespace Welletec.Polynom.Export.Models.Request;

/// <inheritdoc/>
public class CreateExportFilesRequest : WebApiRequest, ICreateExportFilesRequest
{
    /// <inheritdoc/>
    public string ExportFileName { get; set; } = string.Empty;

    /// <inheritdoc/>
    public List<IIdentifiableObject> IdentifiableObjects { get; set; } = new List<IIdentifiableObject>();

    /// <inheritdoc/>
    public bool IsExportingLinkedElements { get; set; }
}
