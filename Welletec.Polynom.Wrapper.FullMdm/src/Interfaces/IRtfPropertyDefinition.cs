using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelTextBasedProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Property definition of a formatted text type
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRtfPropertyDefinition : IPropertyDefinition
    {
        /// <summary>
        /// Represents the wrapper of rich text formatted property definition
        /// </summary>
        PropertiesModelTextBasedProperties.IRtfPropertyDefinition WrapperRtfPropertyDefinition { get; }

        /// <summary>
        /// Assigns a new rich text formatted property value to the owner 
        /// </summary>
        /// <param name="owner">Attribute owner</param>
        /// <param name="contract">Contract</param>
        /// <param name="value">Rich text string, supports RTF and MS Word formats</param>
        /// <returns>Attribute value of a formatted text type</returns>
        IRtfPropertyValue AssignRtfPropertyValue(IPropertyValueOwner owner, IContract contract, string value);


        /// <summary>
        /// Assigns a new rich text formatted property value to the owner 
        /// </summary>
        /// <param name="wideOperation">Wide operation</param>
        /// <param name="owner">Owner of the property</param>
        /// <param name="contract">Contract</param>
        /// <param name="value">Rich text string, supports RTF and MS Word formats</param>
        void AssignRtfPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, string value);


        /// <summary>
        /// Creates and assigns a new value to an attribute
        /// </summary>
        /// <param name="owner">Attribute owner</param>
        /// <param name="contract">Contract</param>
        /// <param name="data">Attribute value data</param>
        /// <returns>Attribute value</returns>
        IRtfPropertyValue AssignRtfPropertyValue(IPropertyValueOwner owner, IContract contract, IRtfPropertyValueData data);

        /// <summary>
        /// Creates a object that stores the attribute value data
        /// </summary>
        /// <param name="value">Rich text string, supports RTF and MS Word formats</param>
        /// <returns>An object that stores the attribute value data</returns>
        IRtfPropertyValueData CreateRtfPropertyValueData(string value);
    }
}
