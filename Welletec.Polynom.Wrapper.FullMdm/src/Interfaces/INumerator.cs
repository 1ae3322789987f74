/*
 * Models a numerator bound to an owner. It carries a running Counter, a settable start number, a
 * settable number template, and an operation that resets the counter.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface INumerator : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.INumeratorOwner Owner { get; }

        /// <summary>
        /// Read-only here; the only member shown that writes to it is ResetCounter. ulong keeps it
        /// non-negative, from 0 up to 18446744073709551615.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        ulong Counter { get; }

        /// <summary>
        /// Settable and unsigned, so a start number below zero cannot be expressed.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        ulong CounterStartNumber { get; set; }

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string NumberTemplate { get; set; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators.INumerator WrapperNumerator { get; }

        /// <summary>
        /// Tagged Unsafe in the operation metadata, unlike the getters and setters above.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        void ResetCounter();
    }
}
