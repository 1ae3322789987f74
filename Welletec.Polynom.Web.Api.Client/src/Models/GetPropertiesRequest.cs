/*
 * Request for the properties of one owner, given as a reference that starts null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetPropertiesRequest" />
public class GetPropertiesRequest : WebApiRequest, IGetPropertiesRequest
{
    public IIdentifiableObject Owner { get; set; }
}
