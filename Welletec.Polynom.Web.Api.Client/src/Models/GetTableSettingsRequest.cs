/*
 * Request for the table settings of one structure item, given by a reference that starts null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetTableSettingsRequest" />
public class GetTableSettingsRequest : WebApiRequest, IGetTableSettingsRequest
{
    public IIdentifiableObject StructureItem { get; set; }
}
