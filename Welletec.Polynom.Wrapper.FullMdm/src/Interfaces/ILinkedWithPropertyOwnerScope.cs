namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A scope of the owners linked with the owners of another scope.
    /// </summary>
    public interface ILinkedWithPropertyOwnerScope : IPropertyOwnerScope
    {
    }
}
