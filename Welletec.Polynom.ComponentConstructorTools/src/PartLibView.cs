/*
 * Enumerates None, Specification, and the 2D and 3D type views.
 */
namespace Welletec.Polynom.ComponentConstructorTools
{
    public enum PartLibView
    {
        None,
        Specification,
        Type2D,
        Type3D
    }
}
