namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A scope whose owners are computed when it is read.
    /// </summary>
    public interface IDynamicPropertyOwnerScope : IPropertyOwnerScope
    {
    }
}
