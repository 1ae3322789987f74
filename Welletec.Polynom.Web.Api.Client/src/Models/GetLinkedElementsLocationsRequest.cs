/*
 * Request that identifies an element by a location string and a link definition by its code; both
 * strings start empty.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetLinkedElementsLocationsRequest" />
public class GetLinkedElementsLocationsRequest : WebApiRequest, IGetLinkedElementsLocationsRequest
{
    public string ElementLocation { get; set; } = string.Empty;
    public string LinkDefCode { get; set; } = string.Empty;
}
