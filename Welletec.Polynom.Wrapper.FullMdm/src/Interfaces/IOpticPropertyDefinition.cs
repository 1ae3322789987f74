/*
 * Defines an optic property definition and the ways to give an owner a value for it under a
 * contract. Values can be assigned from six raw doubles, from a prebuilt IOpticPropertyValueData
 * made by CreateOpticPropertyValueData, or through an IWideOperation. The overloads that return
 * IOpticPropertyValue hand back the assigned value.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IOpticPropertyDefinition : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICodeableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbsoluteCodeableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroupMember, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveDescription
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyDefinition WrapperOpticPropertyDefinition { get; }

        /// <summary>
        /// All six parameters are double and sit in alphabetical order, the same order as the
        /// properties of IOpticPropertyValueData. A positional call that swaps two of them still
        /// compiles, so named arguments make the mapping visible.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyValue AssignOpticPropertyValue(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueOwner owner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract contract, double ambient, double diffuse, double emission, double shininess, double specularity, double transparency);

        /// <summary>
        /// Unlike its sibling, this overload returns nothing and takes an IWideOperation first, so
        /// the assigned value cannot be read from the call itself.
        /// </summary>
        void AssignOpticPropertyValue(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IWideOperation wideOperation, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueOwner owner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract contract, double ambient, double diffuse, double emission, double shininess, double specularity, double transparency);

        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyValue AssignOpticPropertyValue(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueOwner owner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract contract, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyValueData data);

        /// <summary>
        /// Builds a data object only; it takes no owner or contract, and its result can be passed
        /// to the data overload above.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyValueData CreateOpticPropertyValueData(double ambient, double diffuse, double emission, double shininess, double specularity, double transparency);
    }
}
