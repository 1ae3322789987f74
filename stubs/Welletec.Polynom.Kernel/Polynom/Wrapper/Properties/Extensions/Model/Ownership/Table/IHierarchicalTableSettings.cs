// Stand-in for the catalogue engine: IHierarchicalTableSettings, the hierarchical table settings contract of the property model (Ownership.Table). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface IHierarchicalTableSettings
    {
    }
}
