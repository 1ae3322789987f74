using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Request model naming a node object, a filter string that is empty by default, and paging
    /// values.
    /// </summary>
    public class ViewpointTreeNodeRequest : WebApiRequest, IViewpointTreeNodeRequest
    {
        public IIdentifiableObject? NodeObject { get; set; }
        public string FilterString { get; set; } = string.Empty;
        /// <summary>
        /// PageNumber and PageSize stay zero unless they are set or read from JSON.
        /// </summary>
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
