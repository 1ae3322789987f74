/*
 * Request that locates a single property by contract, definition and owner; all three references
 * start null until set.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetPropertyRequest" />
public class GetPropertyRequest : WebApiRequest, IGetPropertyRequest
{
    public IIdentifiableObject Contract { get; set; }
    public IIdentifiableObject Definition { get; set; }
    public IIdentifiableObject Owner { get; set; }
}
