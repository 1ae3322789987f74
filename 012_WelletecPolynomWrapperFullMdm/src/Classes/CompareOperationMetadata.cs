namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Метаданные операции сравнения <see cref="T:Welletec.Polynom.Wrapper.Search.CompareOperationMetadata"></see>
    /// </summary>
    public class CompareOperationMetadata
    {
        #region Constructors

        /// <summary>
        /// Carries no state; instances differ only by identity.
        /// </summary>
        public CompareOperationMetadata()
        {
        }

        #endregion
    }
}
