/*
 * Presents a properties-model appointed concept as an ApiObject. The constructor subscribes to it
 * at domain priority and sets the identifier from its ObjectId. IsMandatory and IsInheritable only
 * change the wrapped object through the concept appointer event logger. Position and IsDisabled
 * write through directly. Concept, ConceptAppointer and overlapped concepts are converted through
 * the registry factory, and liveness and derived signing are forwarded to the wrapped object.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System.ComponentModel;
using Welletec.Polynom.Wrapper.FullMdm.Resources;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class AppointedConcept : ApiObject, IAppointedConcept {
    public AppointedConcept(Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept wrapperAppointedConcept, IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry) {
        WrapperAppointedConcept = wrapperAppointedConcept;
        MainPropertySubscriber.SubscribeTo(WrapperAppointedConcept, new SubscriptionInfo(SubscriptionPriority.Domain));
        if (Enum.TryParse(nameof(ObjectType.AppointedConcept), out ObjectType objType)) {
            Identifier = new ApiObjectIdentifier(objType, WrapperAppointedConcept.ObjectId);
        }
    }

    /// <summary>
    /// Fetched from the registry on every access, not cached.
    /// </summary>
    private ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;

    public override ObjectStorageType WrapperStorageType =>
        EnumConverter.ToObjectStorageType(WrapperAppointedConcept.StorageType);

    public override bool WrapperWriteAccess => WrapperAppointedConcept.WriteAccess;

    [MetaMemberType(MemberTypes.Attribute)]
    public bool IsMandatory {
        get => WrapperAppointedConcept.IsMandatory;
        set {
            // The old value is read through the getter before anything is written, so the logger
            // receives the state as it was before the change.
            bool oldValue = IsMandatory;
            bool newValue = value;
            // Setting the current value again does nothing and produces no log entry.
            if (oldValue != newValue) {
                // The write is handed to the logger as a callback, together with the appointer,
                // the concept, a resource caption, and the old and new values. When the write runs
                // is up to the logger.
                ConceptAppointerLogger.LogAppointedConceptPropertyChanging(() => { 
                        WrapperAppointedConcept.IsMandatory = newValue; 
                    }, 
                    WrapperAppointedConcept.ConceptAppointer, 
                    WrapperAppointedConcept.Concept, 
                    StringResources.MatchToGroupObjects, 
                    oldValue, 
                    newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public bool IsInheritable {
        get => WrapperAppointedConcept.IsInheritable;
        set {
            bool oldValue = IsInheritable;
            bool newValue = value;
            // Same pattern as IsMandatory, with the inheritable-groups caption.
            if (oldValue != newValue) {
                ConceptAppointerLogger.LogAppointedConceptPropertyChanging(() => { 
                        WrapperAppointedConcept.IsInheritable = newValue; 
                    }, 
                    WrapperAppointedConcept.ConceptAppointer, 
                    WrapperAppointedConcept.Concept, 
                    StringResources.ApplyToInheritableGroups, 
                    oldValue, 
                    newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.DerivedAttribute)]
    public int Position {
        // Unlike the logged flags, Position and IsDisabled are plain pass-throughs with no change
        // check.
        get => WrapperAppointedConcept.Position;
        set => WrapperAppointedConcept.Position = value;
    }

    [MetaMemberType(MemberTypes.DerivedAttribute)]
    public bool IsDisabled {
        get => WrapperAppointedConcept.IsDisabled;
        set => WrapperAppointedConcept.IsDisabled = value;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public bool IsPredefined => WrapperAppointedConcept.IsPredefined;

    [MetaMemberType(MemberTypes.Role)]
    public IConcept Concept => Registry.Factory.Create(WrapperAppointedConcept.Concept) as IConcept;

    [MetaMemberType(MemberTypes.Role)]
    public IConceptAppointer ConceptAppointer =>
        Registry.Factory.Create(WrapperAppointedConcept.ConceptAppointer) as IConceptAppointer;

    public Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept WrapperAppointedConcept { get; }

    public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IConceptAppointer conceptAppointer) {
        // A null conceptAppointer is passed on as null. The wrapped result is converted by the
        // factory and cast with `as`.
        var wappedConcept =
            WrapperAppointedConcept.GetOverlappedAppointedConcept(conceptAppointer?.WrapperConceptAppointer);
        return Registry.Factory.Create(wappedConcept) as IOverlappedAppointedConcept;
    }

    public override bool WrapperIsAlive() {
        // Returns false when there is no wrapped object.
        return WrapperAppointedConcept?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived() {
        // Base signing runs before the wrapped concept's own SignAllDerived.
        base.WrapperSignAllDerived();
        WrapperAppointedConcept?.SignAllDerived();
    }
}
