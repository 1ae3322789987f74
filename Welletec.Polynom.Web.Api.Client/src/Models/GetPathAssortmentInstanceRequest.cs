/*
 * Request naming an assortment and a material, both null until set, for the assortment instance
 * path query.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetPathAssortmentInstanceRequest" />
public class GetPathAssortmentInstanceRequest : WebApiRequest, IGetPathAssortmentInstanceRequest
{
    public IIdentifiableObject Assortment { get; set; }
    public IIdentifiableObject Material { get; set; }
}
