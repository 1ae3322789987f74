// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties;

    /// <summary>
    /// A stored image value. Unlike the Guid and integer values it derives from IRawPropertyValue,
    /// and it doubles as its own value data.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IImagePropertyValue : IRawPropertyValue, IImagePropertyValueData
    {
        /// <summary>
        /// Fully qualified because of the name clash.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyValue WrapperImagePropertyValue { get; }
    }
}
