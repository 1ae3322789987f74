using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    partial class SessionMetadata
    {
        /// <summary>
        /// The comparisons a condition on a property of the type offers.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyDefinitionMetadata GetPropertyDefinitionMetadata(PropertyType propertyType)
        {
            return new PropertyDefinitionMetadata(propertyType);
        }
    }
}
