// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties;

    /// <summary>
    /// Definition of an int-typed property. It assigns a value to an owner under a contract in one
    /// of three ways: directly, inside a wide operation, or from data created by
    /// CreateIntegerPropertyValueData.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IIntegerPropertyDefinition : IPropertyDefinition
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyDefinition WrapperIntegerPropertyDefinition { get; }

        /// <summary>
        /// Returns the resulting integer value object.
        /// </summary>
        IIntegerPropertyValue AssignIntegerPropertyValue(IPropertyValueOwner owner, IContract contract, int value);

        /// <summary>
        /// Returns nothing, unlike its siblings, and runs within the given wide operation.
        /// </summary>
        void AssignIntegerPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, int value);

        /// <summary>
        /// Takes value data instead of a plain int.
        /// </summary>
        IIntegerPropertyValue AssignIntegerPropertyValue(IPropertyValueOwner owner, IContract contract, IIntegerPropertyValueData data);

        IIntegerPropertyValueData CreateIntegerPropertyValueData(int value);
    }
}
