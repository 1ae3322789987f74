using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Request to unlink the listed elements from a single viewpoint. Elements starts empty.
/// </summary>
public class UnlinkElementsFromViewpointRequest : WebApiRequest, IUnlinkElementsFromViewpointRequest
{
    /// <summary>
    /// Элементы точки зрения
    /// </summary>
    public List<IIdentifiableObject> Elements { get; set; } = new();

    /// <summary>
    /// Точка зрения
    /// </summary>
    public IIdentifiableObject? Viewpoint { get; set; }

}
