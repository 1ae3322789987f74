/*
 * Adapts a ticket structure-item context storage from the tickets model to the FullMdm API object
 * model. Scalar properties are forwarded to the wrapped storage, and returned model objects are
 * converted through the registry factory. The constructor stores the wrapped storage, subscribes
 * to its property changes at high priority in regular mode, and builds an identifier from the
 * ObjectType enum and the wrapped object id. Each collection property builds a wrapping member on
 * first read and keeps it in a field. Concept-appointer members cast the wrapped storage to the
 * properties-model appointer interface. Add and remove calls run through the concept appointer
 * logger, which receives the action, the appointer and the concept, while lookups call the wrapped
 * appointer directly.
 */
using System;
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{   
    /// <summary>
    /// Wraps a structure-item context storage and also acts as a concept appointer, so concept
    /// additions and removals on it go through the event logger.
    /// </summary>
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]       
    internal class TicketStructureItemContextStorage : Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketStructureItemContextStorage, IConceptAppointer
    {
        /// <summary>
        /// Collection members are created lazily on first access and then reused, so each
        /// collection property returns the same wrapped collection every time.
        /// </summary>
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApprovementStage> _approvementStagesMember;
        /// <summary>
        /// The three IAppointedConcept fields share one type and are told apart only by the getter
        /// that fills each, so swapping two names in a getter still compiles but returns the wrong
        /// collection.
        /// </summary>
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept> _appointedConceptsMember;
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept> _allAppointedConceptsMember;
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept> _effectiveAppointedConceptsMember;
        /// <summary>
        /// Holds plain IConcept wrappers, not appointed concepts, taken from the appointer's
        /// Concepts collection.
        /// </summary>
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept> _conceptsMember;
        /// <summary>
        /// Holds wrappers whose items are appointers themselves, filled from the appointer's
        /// SubAppointers.
        /// </summary>
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptAppointer> _subAppointersMember;

        /// <summary>
        /// The base constructor takes the subscriptions manager, mapper and registry in a different
        /// order than this constructor receives them. The wrapped storage is read for its ObjectId
        /// whenever the identifier is built, which throws if it is null.
        /// </summary>
        public TicketStructureItemContextStorage(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorage wrapperTicketStructureItemContextStorage, Welletec.Polynom.Wrapper.FullMdm.Registries.IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Welletec.Polynom.Wrapper.FullMdm.Helpers.IObjectIdMapper objectIdMapper) : 
                base(subscriptionsManager, objectIdMapper, registry)
        {
            // Must be assigned first, because the subscription and the identifier below both read
            // this property.
            this.WrapperTicketStructureItemContextStorage = wrapperTicketStructureItemContextStorage;
            // Subscribes to the wrapped storage so its property changes are raised on this
            // wrapper.
            MainPropertySubscriber.SubscribeTo(this.WrapperTicketStructureItemContextStorage,  new Welletec.Polynom.Common.Subscriptions.SubscriptionInfo(Welletec.Polynom.Common.Subscriptions.SubscriptionPriority.High),  Welletec.Polynom.Common.Subscriptions.SubscriptionMode.Regular);
            {
                // The identifier is assigned only if "TicketStructureItemContextStorage" parses as
                // an ObjectType member.
                Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType _ObjectType;if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("TicketStructureItemContextStorage", out _ObjectType))
                {
                    // The cast to IIdentificable is a direct cast, so a wrapped storage without
                    // that interface throws InvalidCastException here instead of leaving
                    // Identifier unset.
                    this.Identifier = new Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier(_ObjectType,  ((Welletec.Polynom.Engine.Common.Interfaces.IIdentificable)this.WrapperTicketStructureItemContextStorage).ObjectId);
                }
            }
        }

        

        /// <summary>
        /// Read from the registry on every access rather than cached.
        /// </summary>
        private ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;
        

        /// <summary>
        /// Read from the wrapped storage on each access, so it always reflects the wrapped object's
        /// current write access.
        /// </summary>
        public override bool WrapperWriteAccess
        {
            get
            {
                return this.WrapperTicketStructureItemContextStorage.WriteAccess;
            }
        
        }
        
        
        /// <summary>
        /// Nothing is cached here, unlike the collection properties. Each read asks the factory
        /// again for a wrapper of the current structure item, and the as cast yields null for any
        /// other type.
        /// </summary>
        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItem StructureItem
        {
            get
            {
                return this.Registry.Factory.Create(this.WrapperTicketStructureItemContextStorage.StructureItem) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItem;
            }
        
        }

        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItem InheritedFrom
        {
            get
            {
                // Converted in the same way as StructureItem: a fresh factory call on each read,
                // and null when the result is not an IStructureItem.
                return this.Registry.Factory.Create(this.WrapperTicketStructureItemContextStorage.InheritedFrom) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItem;
            }
        
        }

        public bool IsRoot
        {
            get
            {
                // Read-only pass-through; there is no setter on this wrapper.
                return this.WrapperTicketStructureItemContextStorage.IsRoot;
            }
        
        }

        public bool IsOverriden
        {
            get
            {
                return this.WrapperTicketStructureItemContextStorage.IsOverriden;
            }
            set
            {
                // Writes straight to the wrapped storage; this wrapper does no check of
                // WrapperWriteAccess first.
                this.WrapperTicketStructureItemContextStorage.IsOverriden = value;
            }
        }

        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAccountableSecurityElementsContainer Container
        {
            get
            {
                // A container that is not an IAccountableSecurityElementsContainer yields null
                // because of the "as" cast.
                return this.Registry.Factory.Create(this.WrapperTicketStructureItemContextStorage.Container) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAccountableSecurityElementsContainer;
            }
        
        }

        /// <summary>
        /// The first type argument is the tickets-model stage type and the second the FullMdm stage
        /// type, so the member converts items from the wrapped collection into API wrappers.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApprovementStage> ApprovementStages
        {
            get
            {
                // The member is created once with the property name, which ties change
                // notifications from the wrapped collection to ApprovementStages.
                return (_approvementStagesMember ?? (_approvementStagesMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IApprovementStage, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApprovementStage>(this.WrapperTicketStructureItemContextStorage.ApprovementStages, this, nameof(ApprovementStages)))).Collection;
            }
        
        }

        public bool CanEditBusinessProcess
        {
            get
            {
                return this.WrapperTicketStructureItemContextStorage.CanEditBusinessProcess;
            }
            set
            {
                // Like IsOverriden, the value goes directly to the wrapped storage without any
                // check on this side.
                this.WrapperTicketStructureItemContextStorage.CanEditBusinessProcess = value;
            }
        }

        
        /// <summary>
        /// The single reference to the wrapped object. It is set once in the constructor, and every
        /// member reads through it.
        /// </summary>
        private Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorage WrapperTicketStructureItemContextStorage { get; }

        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApprovementStage CreateApprovementStage(string name)
        {
            // The stage is created in the wrapped storage first and only then wrapped; a null name
            // is passed through unchanged.
            var approvementStage = WrapperTicketStructureItemContextStorage.CreateApprovementStage(name);
            // A factory result of another type becomes null, so callers must be ready for a null
            // stage even when the wrapped creation succeeded.
            return Registry.Factory.Create(approvementStage) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApprovementStage;
        }

		public override void WrapperSignAllDerived()
		{
		    // The base signing must run before the wrapped storage is signed; keep this order when
		    // adding steps.
		    base.WrapperSignAllDerived();
            // Runs after the base signing; the null-conditional skips the wrapped storage if it is
            // null.
            WrapperTicketStructureItemContextStorage?.SignAllDerived();
        }
        
        /// <summary>
        /// Returns the same wrapped storage typed as the container owner; no cast is needed, so the
        /// storage type implements that interface.
        /// </summary>
        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainerOwner WrapperAccountableSecurityElementsContainerOwner { get { return this.WrapperTicketStructureItemContextStorage; } }
        
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept> AppointedConcepts
        {
            get
            {
                // The wrapped storage is cast to the properties-model IConceptAppointer because
                // the appointed-concept collections live on that interface.
                return (_appointedConceptsMember ?? (_appointedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept>(((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)this.WrapperTicketStructureItemContextStorage).AppointedConcepts, this, nameof(AppointedConcepts)))).Collection;
            }
        
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept> AllAppointedConcepts
        {
            get
            {
                // Built like AppointedConcepts but over the appointer's AllAppointedConcepts
                // collection, with its own cache field, so the two collections never share a
                // member.
                return (_allAppointedConceptsMember ?? (_allAppointedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept>(((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)this.WrapperTicketStructureItemContextStorage).AllAppointedConcepts, this, nameof(AllAppointedConcepts)))).Collection;
            }
        
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept> EffectiveAppointedConcepts
        {
            get
            {
                // Same pattern again for EffectiveAppointedConcepts, cached in
                // _effectiveAppointedConceptsMember.
                return (_effectiveAppointedConceptsMember ?? (_effectiveAppointedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept>(((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)this.WrapperTicketStructureItemContextStorage).EffectiveAppointedConcepts, this, nameof(EffectiveAppointedConcepts)))).Collection;
            }
        
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept> Concepts
        {
            get
            {
                // The item types here are the properties-model IConcept and the FullMdm IConcept,
                // not appointed concepts.
                return (_conceptsMember ?? (_conceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept>(((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)this.WrapperTicketStructureItemContextStorage).Concepts, this, nameof(Concepts)))).Collection;
            }
        
        }

        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptAppointer SuperAppointer
        {
            get
            {
                // Not cached: each read wraps the current super appointer, and the as cast gives
                // null when the factory result is not an IConceptAppointer.
                return this.Registry.Factory.Create(((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)this.WrapperTicketStructureItemContextStorage).SuperAppointer) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptAppointer;
            }
        
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptAppointer> SubAppointers
        {
            get
            {
                // Created with nameof(SubAppointers), so change notifications for this collection
                // are tied to this property name.
                return (_subAppointersMember ?? (_subAppointersMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptAppointer>(((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)this.WrapperTicketStructureItemContextStorage).SubAppointers, this, nameof(SubAppointers)))).Collection;
            }
        
        }

        public bool IsReverseOrder
        {
            get
            {
                // Both the getter and the setter go through the properties-model appointer cast
                // rather than the tickets-model storage members.
                return ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)this.WrapperTicketStructureItemContextStorage).IsReverseOrder;
            }
            set
            {
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)this.WrapperTicketStructureItemContextStorage).IsReverseOrder = value;
            }
        }

        /// <summary>
        /// The same wrapped storage exposed as the properties-model appointer. The add, remove and
        /// lookup methods below use this view instead of repeating the cast.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer { get { return WrapperTicketStructureItemContextStorage; } }

        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept AddAppointedConcept(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept concept)
		{
		    // _result is assigned inside the callback, so it is only set if the logger runs the
		    // action; if it does not, null is passed to CreateAppointedConcept.
		    var rootLogger = this.Registry.EventLoggersSource.ConceptAppointerLogger;
		    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept _result = null;
		    // concept must not be null: WrapperConcept is read both for the action and for the log
		    // entry.
		    rootLogger.LogAddAppointedConcept(() => _result = WrapperConceptAppointer.AddConcept(concept.WrapperConcept), WrapperConceptAppointer, concept.WrapperConcept);
		    // Uses the dedicated CreateAppointedConcept factory method rather than Create with an
		    // as cast, as the lookup methods do.
		    return Registry.Factory.CreateAppointedConcept(_result);
		}

	    /// <summary>
	    /// concept must not be null, because its WrapperConcept is read both inside the action and
	    /// for the log arguments.
	    /// </summary>
	    public bool RemoveAppointedConcept(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept concept)
		{
		    // The removal runs inside the logger so it is recorded with the appointer and concept;
		    // the returned flag comes from the logger.
		    return ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperConceptAppointer.RemoveConcept(concept.WrapperConcept), WrapperConceptAppointer, concept.WrapperConcept);
		}

		/// <summary>
		/// Follows the same null rule as RemoveAppointedConcept: concept.WrapperConcept is read
		/// twice, once for the action and once for the log entry.
		/// </summary>
		public bool RemoveConceptAndItsOwnRealizations(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept concept)
		{
		    // Logged with the same removal entry as RemoveAppointedConcept, though it also removes
		    // the concept's own realizations.
		    return ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperConceptAppointer.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept), WrapperConceptAppointer, concept.WrapperConcept);
		}

		public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept GetAppointedConcept(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept concept)
		{
		    // Unlike Add and Remove, a null concept is allowed here and passed on as null.
		    var result = WrapperConceptAppointer.GetAppointedConcept(concept?.WrapperConcept);
		    // The factory result is cast with as, so callers get null for any result that is not
		    // an IAppointedConcept.
		    return Registry.Factory.Create(result) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept;
		}

		public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOverlappedAppointedConcept GetOverlappedAppointedConcept(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept appointedConcept)
		{
		    // A null appointedConcept is passed on as null.
		    var result = WrapperConceptAppointer.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
		    // The result goes through the generic factory, and the as cast yields null for
		    // anything that is not an IOverlappedAppointedConcept.
		    return Registry.Factory.Create(result) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOverlappedAppointedConcept;
		}

		/// <summary>
		/// The Id comes from the wrapped appointer through IAbleToHaveId, not from this object's
		/// Identifier.
		/// </summary>
		public System.Guid Id => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToHaveId)WrapperConceptAppointer).Id;
    }
}
