namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A scope made of the owners of two scopes together.
    /// </summary>
    public interface IUnionPropertyOwnerScope : IPropertyOwnerScope
    {
    }
}
