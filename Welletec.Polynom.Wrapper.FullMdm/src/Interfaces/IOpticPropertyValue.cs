/*
 * Combines an assigned property value with the six optic components by inheriting both
 * IPropertyValue and IOpticPropertyValueData. Because it is itself an IOpticPropertyValueData, an
 * existing value can be passed wherever optic data is expected, such as the data overload of
 * AssignOpticPropertyValue.
 */
using System;
using System.ComponentModel;

using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IOpticPropertyValue : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueData, System.IEquatable<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueData>, System.IComparable<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueData>, System.IComparable, Welletec.Polynom.Common.Values.IAbstractValue, System.IEquatable<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue>, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyValueData
    {
        /// <summary>
        /// Typed with the OpticalProperties wrapper namespace; it gives the wrapper-layer value
        /// behind this API object.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyValue WrapperOpticPropertyValue { get; }
    }
}
