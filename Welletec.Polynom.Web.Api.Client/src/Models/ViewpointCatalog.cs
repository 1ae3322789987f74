using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Catalog model with a string Id, empty by default, and an optional reference to another
    /// identifiable object.
    /// </summary>
    public class ViewpointCatalog : ClassifiableCatalog, IViewpointCatalog
    {
        public string Id { get; set; } = string.Empty;
        public IIdentifiableObject? Reference { get; set; }
    }
}
