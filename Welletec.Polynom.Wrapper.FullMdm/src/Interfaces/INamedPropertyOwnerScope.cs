/*
 * Adds a read-only Name to the property-owner scope contract and exposes the same-named
 * wrapper-layer scope object behind it.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface INamedPropertyOwnerScope : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Tagged as a plain attribute in the member metadata; it has no setter, so the name cannot
        /// be changed through this interface.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string Name { get; }

        /// <summary>
        /// The namespace qualification picks the Scopes wrapper type rather than this interface,
        /// which has the same simple name.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.INamedPropertyOwnerScope WrapperNamedPropertyOwnerScope { get; }
    }
}
