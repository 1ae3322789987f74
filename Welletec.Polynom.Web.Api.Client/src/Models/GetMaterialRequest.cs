/*
 * Request for the materials of an assortment, narrowed by a filter string that defaults to empty
 * rather than null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetMaterialRequest" />
public class GetMaterialRequest : WebApiRequest, IGetMaterialRequest
{
    public IIdentifiableObject Assortment { get; set; }
    public string FilterString { get; set; } = string.Empty;
}
