/*
 * Request model for user options. The Optional AdditionalUserOptions can hold an
 * UpdateAdditionalUserOptionsRequest, which in turn lists per-restricted-list options.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateUserOptionsRequest : WebApiRequest, IUpdateUserOptionsRequest
{
    public Optional<IUpdateAdditionalUserOptionsRequest> AdditionalUserOptions { get; set; }
    public Optional<bool> ObjectAutoSave { get; set; }
    public Optional<bool> ViewApplicableOnly { get; set; }
}
