/*
 * Request pairing a group identifier with the structure right to apply to it.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGroupRightSettingsRequest" />
public class GroupRightSettingsRequest : WebApiRequest, IGroupRightSettingsRequest
{
    public IIdentifiableObject GroupIdentifier { get; set; }
    /// <summary>
    /// Neither property has a default, so both stay null until assigned.
    /// </summary>
    public IGroupStructureRight StructureRight { get; set; }
}
