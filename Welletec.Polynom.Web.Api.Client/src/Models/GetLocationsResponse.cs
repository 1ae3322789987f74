/*
 * Response that returns locateable objects in a list that starts empty rather than null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetLocationsResponse" />
public class GetLocationsResponse : IGetLocationsResponse
{
    public List<ILocateableObject> Objects { get; set; } = new();
}
