// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties;

    /// <summary>
    /// A stored Guid property value. Being itself an IGuidPropertyValueData, it can be passed to
    /// the data overload of AssignGuidPropertyValue.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGuidPropertyValue : IPropertyValue, IGuidPropertyValueData
    {
        /// <summary>
        /// Fully qualified to avoid the clash with this interface's name.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyValue WrapperGuidPropertyValue { get; }
    }
}
