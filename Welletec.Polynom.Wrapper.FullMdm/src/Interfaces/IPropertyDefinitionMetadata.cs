/*
 * Describes a property definition for comparison: its type, display name, whether it is comparable
 * and the list of compare operation metadata, next to the matching wrapper metadata object.
 */
using System;
using System.Collections.Generic;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    public interface IPropertyDefinitionMetadata
    {
        Enums.PropertyType PropertyType { get; }

        Boolean IsComparable { get; }

        IList<ICompareOperationMetadata> CompareOperationsMetadata { get; }

        System.String DisplayName { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IPropertyDefinitionMetadata WrapperPropertyDefinitionMetadata { get; }

      
    }
}
