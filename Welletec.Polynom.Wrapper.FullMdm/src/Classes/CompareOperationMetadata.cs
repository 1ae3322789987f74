using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Метаданные операции сравнения <see cref="T:Welletec.Polynom.Wrapper.Search.CompareOperationMetadata"></see>
    /// </summary>
    public class CompareOperationMetadata : ICompareOperationMetadata
    {
        #region Constructors

        /// <summary>
        /// An operation of no property type, without options.
        /// </summary>
        public CompareOperationMetadata()
        {
            CompareOptionsMetadata = new List<ICompareOptionMetadata>();
        }

        /// <summary>
        /// The operation <paramref name="operation"/> of the comparisons of a property type, named <paramref name="displayName"/>.
        /// </summary>
        public CompareOperationMetadata(IPropertyDefinitionMetadata propertyDefinitionMetadata, int operation, string displayName) : this()
        {
            PropertyDefinitionMetadata = propertyDefinitionMetadata;
            Operation = operation;
            DisplayName = displayName;
        }

        #endregion

        public IPropertyDefinitionMetadata PropertyDefinitionMetadata { get; }

        public int Operation { get; }

        /// <summary>
        /// Whether the operation finds the objects without a value.
        /// </summary>
        public bool IsNullValue => DisplayName == "NullValue";

        public string DisplayName { get; }

        public IList<ICompareOptionMetadata> CompareOptionsMetadata { get; }
    }
}
