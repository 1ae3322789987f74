// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties;

    /// <summary>
    /// Definition of an image property whose value is a byte array. It assigns that value to an
    /// owner under a contract directly, within a wide operation, or from data made by
    /// CreateImagePropertyValueData.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IImagePropertyDefinition : IPropertyDefinition
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyDefinition WrapperImagePropertyDefinition { get; }

        /// <summary>
        /// Returns the resulting image value object.
        /// </summary>
        IImagePropertyValue AssignImagePropertyValue(IPropertyValueOwner owner, IContract contract, byte[] value);

        /// <summary>
        /// Returns nothing; the work goes through the given wide operation.
        /// </summary>
        void AssignImagePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, byte[] value);

        /// <summary>
        /// Takes prepared image data instead of raw bytes.
        /// </summary>
        IImagePropertyValue AssignImagePropertyValue(IPropertyValueOwner owner, IContract contract, IImagePropertyValueData data);

        IImagePropertyValueData CreateImagePropertyValueData(byte[] value);
    }
}
