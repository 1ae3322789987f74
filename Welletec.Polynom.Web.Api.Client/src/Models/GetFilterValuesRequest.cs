/*
 * Request naming a property qualifier; unlike most requests here, it does not derive from
 * WebApiRequest.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetFilterValuesRequest" />
public class GetFilterValuesRequest : IGetFilterValuesRequest
{
    public IIdentifiableObject PropertyQualifier { get; set; }
}
