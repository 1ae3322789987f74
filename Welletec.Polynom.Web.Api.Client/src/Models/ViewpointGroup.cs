using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Group model carrying an optional class id and a string Id that is empty by default.
    /// </summary>
    public class ViewpointGroup : ClassifiableGroup, IViewpointGroup
	{
        public string? ClassId { get; set; }
        public string Id { get; set; } = string.Empty;
	}
}
