/*
 * Request that lists objects by identifier; the list starts empty, and the class does not derive
 * from WebApiRequest.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetLocationsRequest" />
public class GetLocationsRequest : IGetLocationsRequest
{
    public List<IIdentifiableObject> Identifiers { get; set; } = new();
}
