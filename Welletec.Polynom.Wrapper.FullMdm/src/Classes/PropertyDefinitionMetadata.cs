/*
 * Builds the list of compare operations for a property type by finding the enums named
 * {type}CompareOperation and {type}CompareOptions through reflection. Each nonzero member of the
 * operation enum becomes an operation entry, and each nonzero option member is added to every
 * operation. A type with no operation enum gets an empty list, so IsComparable is false for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// The metadata of a property type: the operations a condition on a property of the type compares with, and their
    /// options, as the comparison enums of the type name them ({type}CompareOperation, {type}CompareOptions).
    /// </summary>
    public class PropertyDefinitionMetadata : IPropertyDefinitionMetadata
    {
        public PropertyDefinitionMetadata(PropertyType propertyType,
            Common.Extensions.Model.MetaInformation.Common.IPropertyDefinitionMetadata wrapperPropertyDefinitionMetadata = null)
        {
            PropertyType = propertyType;
            WrapperPropertyDefinitionMetadata = wrapperPropertyDefinitionMetadata;
            // Type.GetType with a name that has no assembly part searches only the calling
            // assembly and the core library, and it returns null when nothing there matches. For
            // PropertyType.Integer, the name searched is the namespace of PropertyType followed by
            // ".IntegerCompareOperation".
            var operations = Type.GetType($"{typeof(PropertyType).Namespace}.{propertyType}CompareOperation");
            var options = Type.GetType($"{typeof(PropertyType).Namespace}.{propertyType}CompareOptions");
            // Members equal to zero are skipped. Convert.ToInt32 throws OverflowException for a
            // member outside the int range.
            CompareOperationsMetadata = (operations == null ? Array.Empty<Enum>() : Enum.GetValues(operations).Cast<Enum>())
                .Where(operation => Convert.ToInt32(operation) != 0)
                .Select(operation => (ICompareOperationMetadata)new CompareOperationMetadata(this, Convert.ToInt32(operation), operation.ToString()))
                .ToList();
            foreach (var operation in CompareOperationsMetadata)
            {
                // The option values are read again for each operation, so every operation gets its
                // own option entries. With no operations, no options are added.
                foreach (var option in options == null ? Array.Empty<Enum>() : Enum.GetValues(options).Cast<Enum>().Where(option => Convert.ToInt32(option) != 0))
                {
                    operation.CompareOptionsMetadata.Add(new CompareOptionMetadata(operation, Convert.ToInt32(option), option.ToString()));
                }
            }
        }

        public PropertyType PropertyType { get; }

        /// <summary>
        /// This is true only when at least one nonzero operation member was found.
        /// </summary>
        public bool IsComparable => CompareOperationsMetadata.Count > 0;

        public IList<ICompareOperationMetadata> CompareOperationsMetadata { get; }

        public string DisplayName => PropertyType.ToString();

        public Common.Extensions.Model.MetaInformation.Common.IPropertyDefinitionMetadata WrapperPropertyDefinitionMetadata { get; }
    }
}
