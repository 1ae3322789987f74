/*
 * Declares a stored property value that carries raw bytes, joining IPropertyValue with
 * IRawPropertyValueData. It is IDisposable, so holders should dispose it once they are done with
 * it.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRawPropertyValue: IPropertyValue, IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, IPropertyValueData, System.IEquatable<IPropertyValueData>, System.IComparable<IPropertyValueData>, System.IComparable, Welletec.Polynom.Common.Values.IAbstractValue, System.IEquatable<IPropertyValue>, IRawPropertyValueData, System.IDisposable
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.IRawPropertyValue WrapperRawPropertyValue { get; }
    }
}
