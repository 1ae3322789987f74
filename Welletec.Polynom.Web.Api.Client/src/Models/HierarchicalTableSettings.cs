/*
 * Table settings of a hierarchy object: its identity, write access, inheritance state and column
 * definitions, on top of the measure entity and unit collections from MeasureEntityContainer.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IHierarchicalTableSettings" />
public class HierarchicalTableSettings : MeasureEntityContainer, IHierarchicalTableSettings
{
    public int ObjectId { get; set; }
    public IdentifiableObjectType TypeId { get; set; }
    public bool WriteAccess { get; set; }
    public bool Inherit { get; set; }
    /// <summary>
    /// Nullable with no initializer, so it stays null until it is assigned.
    /// </summary>
    public IClassifiableObject? InheritedFrom { get; set; }
    public bool IsOverridden { get; set; }
    /// <summary>
    /// Starts as an empty list, not null.
    /// </summary>
    public List<ITableColumnDefinition> TableColumnDefinitions { get; set; } = new();
}
