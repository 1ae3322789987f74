/*
 * Declares one entry of a reference, with a settable IsEntry flag and the matching wrapper entry.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IReferenceEntry: IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Settable even though it is tagged DerivedAttribute; IReference.CreateCatalog also takes
        /// an optional isEntry.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsEntry { get; set; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReferenceEntry WrapperReferenceEntry { get; }
    }
}
