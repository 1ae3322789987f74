/*
 * Combines a stored property value with its numeric data. An existing value can therefore be
 * passed wherever IDoublePropertyValueData is accepted, including the data overload of
 * AssignDoublePropertyValue.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Properties = Welletec.Polynom.Wrapper.Properties;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IDoublePropertyValue : IPropertyValue, IDoublePropertyValueData
    {
        Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue WrapperDoublePropertyValue { get; }
    }
}
