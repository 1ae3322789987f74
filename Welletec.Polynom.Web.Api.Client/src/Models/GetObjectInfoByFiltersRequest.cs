/*
 * Request pairing an element group with filter value tables. It has the same shape as
 * CreateByFiltersRequest but is not a WebApiRequest.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetObjectInfoByFiltersRequest" />
public class GetObjectInfoByFiltersRequest : IGetObjectInfoByFiltersRequest
{
    public IIdentifiableObject ElementGroup { get; set; }
    public List<IGetTestFilterValuesRequest> Tables { get; set; } = new();
}
