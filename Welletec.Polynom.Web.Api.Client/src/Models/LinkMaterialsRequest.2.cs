/*
 * Request model that names an assortment, a list of materials and a standard specifications
 * document.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class LinkMaterialsRequest : WebApiRequest, ILinkMaterialsRequest
{
    public IIdentifiableObject Assortment { get; set; }

    /// <summary>
    /// Starts as an empty list, so callers can add materials without creating it first.
    /// </summary>
    public List<IIdentifiableObject> Materials { get; set; } = new();

    public IIdentifiableObject StandardSpecificationsDocument { get; set; }
}
