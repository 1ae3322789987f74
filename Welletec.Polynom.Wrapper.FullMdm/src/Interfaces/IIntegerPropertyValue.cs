// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties;

    /// <summary>
    /// A stored integer property value. Because it also implements IIntegerPropertyValueData, it is
    /// accepted by the data overload of AssignIntegerPropertyValue.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IIntegerPropertyValue : IPropertyValue, IIntegerPropertyValueData
    {
        /// <summary>
        /// Fully qualified to avoid the clash with this interface's own name.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyValue WrapperIntegerPropertyValue { get; }
    }
}
