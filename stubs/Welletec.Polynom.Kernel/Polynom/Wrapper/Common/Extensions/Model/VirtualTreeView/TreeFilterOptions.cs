// Stand-in for the catalogue engine: what the filter of a tree view compares with. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    [Flags]
    public enum TreeFilterOptions
    {
        None = 0,
        Name = 1,
        Description = 2,
        Code = 4,
        AbsoluteCode = 8,
        ClassIdentifier = 16
    }
}
