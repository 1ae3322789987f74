/*
 * Recursive scope: each node holds owner scopes and nested grouped scopes, so it forms a tree of
 * any depth.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGroupedPropertyOwnerScope" />
public class GroupedPropertyOwnerScope : IGroupedPropertyOwnerScope
{
    /// <summary>
    /// Each child is itself grouped, so nesting repeats; both lists start empty.
    /// </summary>
    public List<IGroupedPropertyOwnerScope> GroupedOwnerScopes { get; set; } = new();
    public bool IntersectionType { get; set; }
    public List<IIdentifiableObject> OwnerScopes { get; set; } = new();
}
