/*
 * Wraps a lower-level viewpoint factory table object and exposes it as a FullMdm API object that
 * can also appoint concepts. The constructor stores the wrapped object, subscribes to its changes
 * and builds the identifier. Add, remove, delete and row-creation calls run the wrapped operation
 * inside a delegate handed to an event logger taken from the Registry, and wrapped results are
 * turned back into API objects through Registry.Factory. Collection properties build their
 * wrapping member on first access and cache it in a field, while single-object properties call the
 * factory on every read.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract partial class ViewpointFactoryTable : ApiObject, IViewpointFactoryTable
    {
        /// <summary>
        /// Each field stays null until its collection property is first read; the member is then
        /// built once and reused, so repeated reads return the Collection of the same cached
        /// member.
        /// </summary>
        private ICollectionWrappingMember<IAppointedConcept> _allAppointedConceptsMember;
        private ICollectionWrappingMember<IAppointedConcept> _appointedConceptsMember;
        private ICollectionWrappingMember<IConcept> _conceptsMember;
        private ICollectionWrappingMember<IAppointedConcept> _effectiveAppointedConceptsMember;
        private ICollectionWrappingMember<IViewpointFactoryTableRow> _viewpointFactoryTableRowsMember;
        private ICollectionWrappingMember<IConceptAppointer> _subAppointersMember;

        public ViewpointFactoryTable(Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTable wrapperViewpointFactoryTable, IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Must be assigned before the next line, which reads this property to subscribe.
            WrapperViewpointFactoryTable = wrapperViewpointFactoryTable;
            // The cast throws InvalidCastException if the wrapped object does not implement
            // IPublisher.
            MainPropertySubscriber.SubscribeTo((IPublisher)WrapperViewpointFactoryTable, new SubscriptionInfo(SubscriptionPriority.Modifier));

            // If ObjectType has no member with this name, TryParse returns false and Identifier is
            // not assigned here.
            if (Enum.TryParse<ObjectType>("ViewpointFactoryTable", out var objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperViewpointFactoryTable.ObjectId);
            }
        }

        /// <summary>
        /// Looked up from the registry on every access rather than stored.
        /// </summary>
        private ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;


        public override ObjectStorageType WrapperStorageType => WrapperViewpointFactoryTable.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperViewpointFactoryTable.WriteAccess;

        public IAppointedConcept AddAppointedConcept(IConcept concept)
        {
            Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept appointedConcept = null;

            // The lambda writes the captured local; if the logger does not invoke it,
            // appointedConcept stays null and null is passed to CreateAppointedConcept. A null
            // concept throws NullReferenceException before logging, because concept.WrapperConcept
            // is also evaluated as an argument.
            ConceptAppointerLogger.LogAddAppointedConcept(() => appointedConcept = WrapperConceptAppointer.AddConcept(concept.WrapperConcept), WrapperConceptAppointer, concept.WrapperConcept);

            return Registry.Factory.CreateAppointedConcept(appointedConcept);
        }

        /// <summary>
        /// The returned bool is whatever the logger call returns; the removal itself runs only as
        /// the delegate handed to it.
        /// </summary>
        public bool RemoveAppointedConcept(IConcept concept) =>
            ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperConceptAppointer.RemoveConcept(concept.WrapperConcept), WrapperConceptAppointer, concept.WrapperConcept);

        /// <summary>
        /// Logged through the same LogRemoveAppointedConcept call as a plain removal, with the same
        /// arguments.
        /// </summary>
        public bool RemoveConceptAndItsOwnRealizations(IConcept concept) =>
            ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperConceptAppointer.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept), WrapperConceptAppointer, concept.WrapperConcept);

        public void Delete()
        {
            // The wrapped Delete runs only through the table logger's LogDeleting.
            Registry.EventLoggersSource.ViewpointFactoryTableLogger.LogDeleting(() => WrapperViewpointFactoryTable.Delete(), WrapperViewpointFactoryTable);
        }

        public IViewpointFactoryTableRow CreateViewpointFactoryTableRow()
        {
            // The table is passed to the row logger as context for the creation entry.
            var wrapperViewpointFactoryTableRow = Registry.EventLoggersSource.ViewpointFactoryTableRowLogger.LogCreating(() => WrapperViewpointFactoryTable.CreateViewpointFactoryTableRow(), WrapperViewpointFactoryTable);

            // The as cast yields null instead of throwing if the factory returns something that is
            // not a row.
            return Registry.Factory.Create(wrapperViewpointFactoryTableRow) as IViewpointFactoryTableRow;
        }

        [MetaMemberType(MemberTypes.Role)]
        public IElementFactoryTableRow ElementFactoryTableRow => Registry.Factory.Create(WrapperViewpointFactoryTable.ElementFactoryTableRow) as IElementFactoryTableRow;

        /// <summary>
        /// The string is the member name handed to the factory together with this owner.
        /// </summary>
        public IModelCollection<IViewpointFactoryTableRow> ViewpointFactoryTableRows => (_viewpointFactoryTableRowsMember ?? (_viewpointFactoryTableRowsMember = Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow, IViewpointFactoryTableRow>(WrapperViewpointFactoryTable.ViewpointFactoryTableRows, this, "ViewpointFactoryTableRows"))).Collection;

        public Guid Id => WrapperViewpointFactoryTable.Id;

        /// <summary>
        /// The cast to IConceptAppointer is an upcast, since the wrapped table is assigned to that
        /// type without a cast below, so it cannot fail at run time.
        /// </summary>
        public IModelCollection<IAppointedConcept> AppointedConcepts => (_appointedConceptsMember ?? (_appointedConceptsMember = Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).AppointedConcepts, this, "AppointedConcepts"))).Collection;

        /// <summary>
        /// Built from the wrapped AllAppointedConcepts, a separate source from AppointedConcepts,
        /// and cached in its own field.
        /// </summary>
        public IModelCollection<IAppointedConcept> AllAppointedConcepts => (_allAppointedConceptsMember ?? (_allAppointedConceptsMember = Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).AllAppointedConcepts, this, "AllAppointedConcepts"))).Collection;

        public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts => (_effectiveAppointedConceptsMember ?? (_effectiveAppointedConceptsMember = Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).EffectiveAppointedConcepts, this, "EffectiveAppointedConcepts"))).Collection;

        public IModelCollection<IConcept> Concepts => (_conceptsMember ?? (_conceptsMember = Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).Concepts, this, "Concepts"))).Collection;

        /// <summary>
        /// Unlike the collections, this is re-created through the factory on every read.
        /// </summary>
        public IConceptAppointer SuperAppointer => Registry.Factory.Create(((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).SuperAppointer) as IConceptAppointer;

        public IModelCollection<IConceptAppointer> SubAppointers => (_subAppointersMember ?? (_subAppointersMember = Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer, IConceptAppointer>(((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).SubAppointers, this, "SubAppointers"))).Collection;

        /// <summary>
        /// Reads and writes go straight to the wrapped object with no event logging, unlike the add
        /// and remove methods.
        /// </summary>
        public bool IsReverseOrder { get => ((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).IsReverseOrder; set => ((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).IsReverseOrder = value; }


        /// <summary>
        /// Set once in the constructor; the properties below expose the same object under other
        /// interfaces.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTable WrapperViewpointFactoryTable { get; }

        public Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperViewpointFactoryTable;

        public IDeleteable WrapperDeleteableApiObject => WrapperViewpointFactoryTable;

        public IAppointedConcept GetAppointedConcept(IConcept concept)
        {
            // Unlike AddAppointedConcept, a null concept does not throw here; null is forwarded
            // through the null-conditional operator.
            var wrapperAppointedConcept = ((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).GetAppointedConcept(concept?.WrapperConcept);

            return Registry.Factory.Create(wrapperAppointedConcept) as IAppointedConcept;
        }

        public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept)
        {
            // A null appointedConcept is forwarded as null to the wrapped lookup.
            var wrapperOverlappedAppointedConcept = ((Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointFactoryTable).GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);

            return Registry.Factory.Create(wrapperOverlappedAppointedConcept) as IOverlappedAppointedConcept;
        }

        /// <summary>
        /// Returns false both when the wrapped object is null and when it reports that it is not
        /// alive.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperViewpointFactoryTable?.IsAlive ?? false;

        /// <summary>
        /// The base implementation runs first, then the wrapped object is signed if present.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperViewpointFactoryTable?.SignAllDerived();
        }

        public Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperViewpointFactoryTable;

        /// <summary>
        /// Enumerates with the wrapped table as the scope, not this API object.
        /// </summary>
        public IEnumerable<T> GetEnumerable<T>()
            where T : class, IPropertyOwner =>
            Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperViewpointFactoryTable);

        public IModelCollection<T> ToCollection<T>()
            where T : class, IPropertyOwner =>
            Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperViewpointFactoryTable);

        /// <summary>
        /// Unlike GetEnumerable and ToCollection, this passes the API object itself to the
        /// registry.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false)
            where T : class, IPropertyOwner =>
            Registry.GetPropertyOwnerScopeItems<T>(this, simplify);

        /// <summary>
        /// A null propertyOwner is forwarded to the wrapped Contains as null.
        /// </summary>
        public bool Contains(IPropertyOwner propertyOwner) => WrapperViewpointFactoryTable.Contains(propertyOwner?.WrapperPropertyOwner);
    }
}
