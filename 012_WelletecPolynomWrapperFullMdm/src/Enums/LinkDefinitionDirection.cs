namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Direction of a link definition.
    /// </summary>
    public enum LinkDefinitionDirection : int
    {
        None = 0,
        Equal = 1,
        Forward = 2,
        Backward = 3,
        /// <summary>
        /// Symmetric link definition.
        /// </summary>
        Symmetric = 4,
        /// <summary>
        /// Inverse-symmetric link definition.
        /// </summary>
        InverseSymmetric = 5,
    }
}
