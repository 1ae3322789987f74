/*
 * Update request for a restricted list, with an Optional code, description, mandatory flag and
 * name layered on UpdateRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateRestrictedListRequest : UpdateRequest, IUpdateRestrictedListRequest
{
    public Optional<string> Code { get; set; }
    public Optional<string> Description { get; set; }
    public Optional<bool> IsMandatory { get; set; }
    public Optional<string> Name { get; set; }
}
