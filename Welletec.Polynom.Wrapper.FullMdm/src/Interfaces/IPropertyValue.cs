/*
 * Declares a stored property value. It is itself IPropertyValueData, so it supports equality and
 * ordering against plain value data, and it adds an id and the matching wrapper value.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IPropertyValue: IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, IPropertyValueData, IEquatable<IPropertyValueData>, IComparable<IPropertyValueData>, IComparable, Welletec.Polynom.Common.Values.IAbstractValue, IEquatable<IPropertyValue>
    {
        [MetaMemberType(MemberTypes.Derived)]
        Guid Id { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue { get; }

        /// <summary>
        /// Gives the value back as IPropertyValueData, the form that the AssignPropertyValue
        /// methods accept.
        /// </summary>
        IPropertyValueData ToValueData();
    }
}
