namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A scope of the owners that two scopes share.
    /// </summary>
    public interface IIntersectPropertyOwnerScope : IPropertyOwnerScope
    {
    }
}
