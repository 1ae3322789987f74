// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties;

    /// <summary>
    /// Definition of a Guid-typed property. It assigns a Guid to a value owner under a contract in
    /// one of three ways: directly, within a wide operation, or from value data built by
    /// CreateGuidPropertyValueData.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGuidPropertyDefinition : IPropertyDefinition
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyDefinition WrapperGuidPropertyDefinition { get; }

        /// <summary>
        /// Returns the resulting value object.
        /// </summary>
        IGuidPropertyValue AssignGuidPropertyValue(IPropertyValueOwner owner, IContract contract, Guid value);

        /// <summary>
        /// Unlike the other overloads this returns nothing, so the caller gets no value object from
        /// it.
        /// </summary>
        void AssignGuidPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, Guid value);

        /// <summary>
        /// Accepts prepared data, for example from CreateGuidPropertyValueData.
        /// </summary>
        IGuidPropertyValue AssignGuidPropertyValue(IPropertyValueOwner owner, IContract contract, IGuidPropertyValueData data);

        IGuidPropertyValueData CreateGuidPropertyValueData(Guid value);
    }
}
