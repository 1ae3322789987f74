namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A scope of all standard references of the storage.
    /// </summary>
    public interface IAllStandardReferencesScope : IPropertyOwnerScope
    {
    }
}
