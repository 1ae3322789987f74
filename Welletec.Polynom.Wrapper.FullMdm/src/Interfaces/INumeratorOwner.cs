/*
 * Marks an API object that owns one numerator and exposes both that numerator and the
 * wrapper-layer owner object.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface INumeratorOwner : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Counterpart of INumerator.Owner: the numerator points back to its owner, which gives a
        /// two-way link with no setter on either side.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.INumerator Numerator { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators.INumeratorOwner WrapperNumeratorOwner { get; }
    }
}
