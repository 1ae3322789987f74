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
        /// <summary>
        /// Upward link definition.
        /// </summary>
        Upward = 6,
        /// <summary>
        /// Downward link definition.
        /// </summary>
        Downward = 7,
        /// <summary>
        /// Link definition directed to its source end.
        /// </summary>
        ToSource = 8,
        /// <summary>
        /// Link definition directed to its related end.
        /// </summary>
        ToRelated = 9,
    }
}
