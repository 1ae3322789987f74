/*
 * Records the ownership link between one document and its owner, with both ends read-only, and
 * exposes the wrapper-layer owned-document object.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IOwnedDocument : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Document and DocumentOwner are both tagged as roles in the member metadata, the same
        /// tagging these contracts use for the ends of a link.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument Document { get; }

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentOwner DocumentOwner { get; }

        /// <summary>
        /// Full qualification selects the Documents wrapper type.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IOwnedDocument WrapperOwnedDocument { get; }
    }
}
