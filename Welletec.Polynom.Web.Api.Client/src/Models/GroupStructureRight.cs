/*
 * Structure right extended with a flag for whether it is overridden for the group.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGroupStructureRight" />
public class GroupStructureRight : StructureRight, IGroupStructureRight
{
    public bool IsOverridden { get; set; }
}
