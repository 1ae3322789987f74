/*
 * Links a concept appointer to an appointed concept and carries a settable IsDisabled flag on that
 * link; the wrapper-layer object is exposed alongside.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IOverlappedAppointedConcept : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// The only settable member; ConceptAppointer and AppointedConcept have getters only.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        bool IsDisabled { get; set; }

        /// <summary>
        /// The role-tagged members name the two ends of the link.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptAppointer ConceptAppointer { get; }

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept AppointedConcept { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IOverlappedAppointedConcept WrapperOverlappedAppointedConcept { get; }
    }
}
