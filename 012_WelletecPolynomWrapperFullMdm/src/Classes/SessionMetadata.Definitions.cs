using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    partial class SessionMetadata
    {
        /// <summary>
        /// Realized on the server, as <see cref="PropertyDefinition.GetMetadata"/> is.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyDefinitionMetadata GetPropertyDefinitionMetadata(PropertyType propertyType)
        {
            throw new NotImplementedException();
        }
    }
}
