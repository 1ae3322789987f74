using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Classifiable object model with a string Id, empty by default, and an optional owner group.
    /// </summary>
    public class Viewpoint : ClassifiableObject, IViewpoint
    {
        public string Id { get; set; } = string.Empty;
        public IIdentifiableObject? OwnerGroup { get; set; }
    }
}
