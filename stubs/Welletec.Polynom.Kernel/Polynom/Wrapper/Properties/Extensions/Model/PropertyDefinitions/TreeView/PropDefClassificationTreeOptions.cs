// Stand-in for the catalogue engine: PropDefClassificationTreeOptions, the prop def classification tree options values of the property model (PropertyDefinitions.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView
{
    [Flags]
    public enum PropDefClassificationTreeOptions
    {
        None = 0,
        ShowTablePropertyDefinitionColumns = 1,
    }
}
