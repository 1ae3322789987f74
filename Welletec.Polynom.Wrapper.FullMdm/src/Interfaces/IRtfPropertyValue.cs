using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelTextBasedProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Attribute value of a formatted text type
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRtfPropertyValue : IPropertyValue, IRtfPropertyValueData
    {
        /// <summary>
        /// Represents the wrapper rich text formatted property value
        /// </summary>
        PropertiesModelTextBasedProperties.IRtfPropertyValue WrapperRtfPropertyValue { get; }
    }
}
