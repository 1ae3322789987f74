/*
 * Empty base for update requests; it adds only the IUpdateRequest interface to IdentifierRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateRequest : IdentifierRequest, IUpdateRequest
{
}
