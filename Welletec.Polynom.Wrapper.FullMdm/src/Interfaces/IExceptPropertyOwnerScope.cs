namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A scope of the owners of one scope that are not in another.
    /// </summary>
    public interface IExceptPropertyOwnerScope : IPropertyOwnerScope
    {
    }
}
