// Stand-in for the catalogue engine: CoreElementLinksTreeOptions, the core element links tree options values of the property model (StandardReferences.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView
{
    [Flags]
    public enum CoreElementLinksTreeOptions
    {
        None = 0,
        AsListView = 1,
    }
}
