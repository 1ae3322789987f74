/*
 * Request naming a property definition, a linked element and an owner; all three references start
 * null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetLinkedPropertyRequest" />
public class GetLinkedPropertyRequest : WebApiRequest, IGetLinkedPropertyRequest
{
    public IIdentifiableObject Definition { get; set; }
    public IIdentifiableObject LinkedElement { get; set; }
    public IIdentifiableObject Owner { get; set; }
}
