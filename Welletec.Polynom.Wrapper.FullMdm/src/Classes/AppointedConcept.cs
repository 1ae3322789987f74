/*
 * Wraps an appointed concept from the properties model as an API object. The constructor
 * subscribes to the wrapped object and sets the identifier from its ObjectId, and the factory
 * turns roles into API objects on each read. IsMandatory and IsInheritable change only through the
 * concept-appointer event logger. The logger receives the change as a delegate, together with the
 * appointer, the concept, a label and the old and new values. Position and IsDisabled are written
 * straight to the wrapped object.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class AppointedConcept : ApiObject, IAppointedConcept
    {
        public AppointedConcept(Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept wrapperAppointedConcept, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperAppointedConcept = wrapperAppointedConcept;
            MainPropertySubscriber.SubscribeTo(WrapperAppointedConcept, new SubscriptionInfo(SubscriptionPriority.Normal));

            if (Enum.TryParse("AppointedConcept", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperAppointedConcept.ObjectId);
            }
        }
        
        /// <summary>
        /// Looked up from the registry on each use instead of being stored.
        /// </summary>
        private ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;

        public override ObjectStorageType WrapperStorageType => WrapperAppointedConcept.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperAppointedConcept.WriteAccess;

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsMandatory
        {
            get => WrapperAppointedConcept.IsMandatory;
            set
            {
                // Assigning the current value does nothing and logs nothing; only a real change
                // reaches the logger.
                var oldValue = IsMandatory;
                var newValue = value;
                // The setter never assigns directly, so the wrapped IsMandatory changes only if
                // the logger runs the delegate it is given; IsInheritable works the same way.
                if (oldValue != newValue)
                    ConceptAppointerLogger.LogAppointedConceptPropertyChanging(() => WrapperAppointedConcept.IsMandatory = newValue,
                        WrapperAppointedConcept.ConceptAppointer,
                        WrapperAppointedConcept.Concept,
                        StringResources.MatchToGroupObjects, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsInheritable
        {
            get => WrapperAppointedConcept.IsInheritable;
            set
            {
                var oldValue = IsInheritable;
                var newValue = value;
                if (oldValue != newValue)
                    ConceptAppointerLogger.LogAppointedConceptPropertyChanging(() => WrapperAppointedConcept.IsInheritable = newValue,
                       WrapperAppointedConcept.ConceptAppointer,
                       WrapperAppointedConcept.Concept,
                       StringResources.ApplyToInheritableGroups, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public int Position
        {
            get => WrapperAppointedConcept.Position;
            // Written without the logger, unlike IsMandatory and IsInheritable, so the logger is
            // not involved in this change.
            set => WrapperAppointedConcept.Position = value;
        }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsDisabled
        {
            get => WrapperAppointedConcept.IsDisabled;
            set => WrapperAppointedConcept.IsDisabled = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsPredefined => WrapperAppointedConcept.IsPredefined;

        [MetaMemberType(MemberTypes.Role)]
        public IConcept Concept => Registry.Factory.Create(WrapperAppointedConcept.Concept) as IConcept;

        [MetaMemberType(MemberTypes.Role)]
        public IConceptAppointer ConceptAppointer => Registry.Factory.Create(WrapperAppointedConcept.ConceptAppointer) as IConceptAppointer;

        public Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept WrapperAppointedConcept { get; }

        public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IConceptAppointer conceptAppointer)
        {
            // A null appointer is passed on as null, and a factory result that is not an
            // IOverlappedAppointedConcept comes back as null.
            var wrapperOverlappedAppointedConcept = WrapperAppointedConcept.GetOverlappedAppointedConcept(conceptAppointer?.WrapperConceptAppointer);
            return Registry.Factory.Create(wrapperOverlappedAppointedConcept) as IOverlappedAppointedConcept;
        }

        public override bool WrapperIsAlive()
        {
            // Counts the concept as dead whenever the wrapped object does not implement
            // IAbleToDie.
            return (WrapperAppointedConcept as IAbleToDie)?.IsAlive ?? false;
        } 

        public override void WrapperSignAllDerived()
        {
            // The base step runs first; the wrapped object then signs its own derived values only
            // if it is an IModelObject.
            base.WrapperSignAllDerived();
            (WrapperAppointedConcept as IModelObject)?.SignAllDerived();
        }
    }
}
