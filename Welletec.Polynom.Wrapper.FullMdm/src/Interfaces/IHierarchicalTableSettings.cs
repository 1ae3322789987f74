// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;

    /// <summary>
    /// Table settings for a hierarchical structure item. They expose settable overridden and
    /// inherit flags, the structure item the settings belong to, and the item they are inherited
    /// from.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IHierarchicalTableSettings : ITableSettings
    {
        /// <summary>
        /// Tagged DerivedAttribute but still settable.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsOverridden { get; set; }

        /// <summary>
        /// Settable, and tagged DerivedAttribute like IsOverridden.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool Inherit { get; set; }

        /// <summary>
        /// Tagged Role, read-only.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IStructureItemWithTableSettings StructureItem { get; }

        /// <summary>
        /// Typed like StructureItem, so the source of inherited settings is also an item with table
        /// settings.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IStructureItemWithTableSettings InheritedFrom { get; }

        /// <summary>
        /// Fully qualified to keep it apart from this interface.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IHierarchicalTableSettings WrapperHierarchicalTableSettings { get; }
    }
}
