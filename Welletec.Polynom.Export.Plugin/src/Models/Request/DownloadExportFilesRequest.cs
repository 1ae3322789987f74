/*
 * Concrete download request that the polymorphic interface deserializes into; ObjectIds starts as
 * an empty list, so a body without it does not leave null.
 */
using Welletec.Polynom.Export.Interfaces.Request;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;

namespace Welletec.Polynom.Export.Models.Request
{
    public class DownloadExportFilesRequest : WebApiRequest, IDownloadExportFilesRequest
    {
        /// <inheritdoc/>
        public List<int?> ObjectIds { get; set; } = new List<int?>();
    }
}
