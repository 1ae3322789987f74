using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;

namespace Welletec.Polynom.Export.Interfaces.Request;
/// <inheritdoc/>
public interface IExportFilesRequest : IWebApiRequest
{
    /// <summary>
    /// Id объектов файла
    /// </summary>
    List<int?> ObjectIds { get; set; }
}
