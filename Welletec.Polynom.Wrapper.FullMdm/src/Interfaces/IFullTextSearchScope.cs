namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A scope of the owners found by a full-text search.
    /// </summary>
    public interface IFullTextSearchScope : IPropertyOwnerScope
    {
    }
}
