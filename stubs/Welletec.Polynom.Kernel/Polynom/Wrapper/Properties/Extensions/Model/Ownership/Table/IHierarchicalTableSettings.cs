// Stand-in for the catalogue engine: IHierarchicalTableSettings, the hierarchical table settings contract of the property model (Ownership.Table). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface IHierarchicalTableSettings : IModelObject, ITableSettingsBase
    {
        bool IsOverridden { get; set; }

        bool Inherit { get; set; }

        IStructureItemWithTableSettings StructureItem { get; }

        IStructureItemWithTableSettings InheritedFrom { get; }

    }
}
