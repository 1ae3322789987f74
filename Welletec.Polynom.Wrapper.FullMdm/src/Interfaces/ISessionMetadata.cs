using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Meta session
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISessionMetadata : IApiObject
    {
        /// <summary>
        /// Meta-information about an attribute definition by attribute type
        /// </summary>
        /// <param name="propertyType">Property type</param>
        /// <returns>Attribute definition metadata</returns>
        IPropertyDefinitionMetadata GetPropertyDefinitionMetadata(PropertyType propertyType);
    }
}
