// ReSharper disable once CheckNamespace

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Welletec.Polynom.Common.Subscriptions;
    using Welletec.Polynom.Engine.Common.Interfaces;
    using Welletec.Polynom.Wrapper.Common.Extensions;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.EventLog;
    using Welletec.Polynom.Wrapper.FullMdm.Helpers;
    using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
    using Welletec.Polynom.Wrapper.Properties.Extensions;

    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract partial class ViewpointFactoryTable : ApiObject, IViewpointFactoryTable, IPropertyOwnerScope
    {
        /// <summary>
        /// Stores the wrapped table, subscribes the main property subscriber to it at high
        /// priority, and builds the identifier from its ObjectId. The assignment must come first,
        /// because the subscription and the identifier both read WrapperViewpointFactoryTable.
        /// </summary>
        public ViewpointFactoryTable(global::Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTable wrapperViewpointFactoryTable, global::Welletec.Polynom.Wrapper.FullMdm.Registries.IFullMdmRegistry registry, global::Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, global::Welletec.Polynom.Wrapper.FullMdm.Helpers.IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry) {
            this.WrapperViewpointFactoryTable = wrapperViewpointFactoryTable;
            this.MainPropertySubscriber.SubscribeTo(this.WrapperViewpointFactoryTable, new SubscriptionInfo(SubscriptionPriority.High));
            // The type name is parsed into ObjectType at run time. If that enum has no member with
            // this exact name, the constructor does not assign Identifier, and no error is raised.
            if (Enum.TryParse<global::Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("ViewpointFactoryTable", out var objectType)) {
                // The wrapped table is cast to IIdentificable only to read its ObjectId, which is
                // paired with the parsed object type.
                this.Identifier = new ApiObjectIdentifier(objectType, ((global::Welletec.Polynom.Engine.Common.Interfaces.IIdentificable)this.WrapperViewpointFactoryTable).ObjectId);
            }
        }
        
        #region Common
        
        /// <summary>
        /// The logger is looked up through the registry on every access and is not cached in this
        /// object.
        /// </summary>
        private EventLog.ConceptAppointerLogger ConceptAppointerLogger => this.Registry.EventLoggersSource.ConceptAppointerLogger;

        /// <summary>
        /// Converts the wrapped object's storage type into the API enum on each read, so the value
        /// always reflects the current state of the wrapped table.
        /// </summary>
        public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperViewpointFactoryTable.StorageType);

        public override bool WrapperWriteAccess => WrapperViewpointFactoryTable.WriteAccess;
        
        /// <summary>
        /// The actual add runs inside a lambda handed to the logger, which writes the result into a
        /// captured local. The local starts as null and receives a value only if the logger invokes
        /// the action; the factory then wraps whatever the local holds.
        /// </summary>
        public IAppointedConcept AddAppointedConcept(IConcept concept) {
            global::Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept wrapperAppointedConcept = null;
            this.ConceptAppointerLogger.LogAddAppointedConcept(() =>
                {
                    wrapperAppointedConcept = this.WrapperConceptAppointer.AddConcept(concept.WrapperConcept);
                }, this.WrapperConceptAppointer, concept.WrapperConcept);
            return this.Registry.Factory.CreateAppointedConcept(wrapperAppointedConcept);
        }

        /// <summary>
        /// The removal's boolean is returned by the lambda, passed back out through
        /// LogRemoveAppointedConcept, and returned unchanged.
        /// </summary>
        public bool RemoveAppointedConcept(IConcept concept) {
            bool wrapperResult = this.ConceptAppointerLogger.LogRemoveAppointedConcept(() =>
            {
                var result = this.WrapperConceptAppointer.RemoveConcept(concept.WrapperConcept);
                return result;
            }, this.WrapperConceptAppointer, concept.WrapperConcept);
            return wrapperResult;
        }

        /// <summary>
        /// Uses the same LogRemoveAppointedConcept logging call as RemoveAppointedConcept, but the
        /// wrapped operation also removes the concept's own realizations.
        /// </summary>
        public bool RemoveConceptAndItsOwnRealizations(IConcept concept) {
            bool wrapperResult = this.ConceptAppointerLogger.LogRemoveAppointedConcept(
                () => this.WrapperConceptAppointer.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept),
                this.WrapperConceptAppointer, concept.WrapperConcept);

            return wrapperResult;
        }
        #endregion // Common

        /// <summary>
        /// Удалить объект
        /// </summary>
        public void Delete() {
            // Deletion of the wrapped table runs inside the table logger's LogDeleting, with the
            // table passed as the logged subject.
            this.Registry.EventLoggersSource.ViewpointFactoryTableLogger.LogDeleting(
                () => { this.WrapperViewpointFactoryTable.Delete(); },
                this.WrapperViewpointFactoryTable);
        }
        
        /// <summary>
        /// Создать строку таблицы
        /// </summary>
        /// <returns>Строка таблицы</returns>
        public IViewpointFactoryTableRow CreateViewpointFactoryTableRow() {
                // The row is created on the wrapped table inside the row logger's LogCreating,
                // with the table passed as context. The wrapped row is then converted by the
                // factory, and the "as" cast yields null if the factory returns a different type.
                global::Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow wrapperViewpointFactoryTableRow =
                this.Registry.EventLoggersSource.ViewpointFactoryTableRowLogger.LogCreating(() =>
                {
                    var result = this.WrapperViewpointFactoryTable.CreateViewpointFactoryTableRow();
                    return result;
                }, this.WrapperViewpointFactoryTable);
            return this.Registry.Factory.Create(wrapperViewpointFactoryTableRow) as IViewpointFactoryTableRow;

        }
        
        /// <summary>
        /// The role value is read from the wrapped table and passed to the factory on every access;
        /// it is not stored in this object.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IElementFactoryTableRow ElementFactoryTableRow => this.Registry.Factory.Create(WrapperViewpointFactoryTable.ElementFactoryTableRow) as IElementFactoryTableRow;

        /// <summary>
        /// Cache slot for the rows collection member, held as a nullable soft reference. It is
        /// passed by ref to EnsureCollectionMember, which fills or reuses it, so the wrapping
        /// member does not have to be rebuilt on each read.
        /// </summary>
        private Welletec.Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<Wrapper.FullMdm.Interfaces.IViewpointFactoryTableRow>>? _viewpointFactoryTableRowsMember;
        
        public IModelCollection<IViewpointFactoryTableRow> ViewpointFactoryTableRows => Registry.Factory.EnsureCollectionMember(ref _viewpointFactoryTableRowsMember, WrapperViewpointFactoryTable.ViewpointFactoryTableRows, this).Collection;
        
        public Guid Id => this.WrapperViewpointFactoryTable.Id;
        
        /// <summary>
        /// Each concept collection below has its own soft-reference slot. Sharing one slot would
        /// make AppointedConcepts, AllAppointedConcepts and EffectiveAppointedConcepts return each
        /// other's cached member.
        /// </summary>
        private Welletec.Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<Wrapper.FullMdm.Interfaces.IAppointedConcept>>? _appointedConceptsMember;/// <summary>
        ///  Назначенные концепты.
        ///  </summary>
        public IModelCollection<IAppointedConcept> AppointedConcepts => this.Registry.Factory.EnsureCollectionMember(ref _appointedConceptsMember,WrapperViewpointFactoryTable.AppointedConcepts, this).Collection;

        private Welletec.Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<Wrapper.FullMdm.Interfaces.IAppointedConcept>>? _allAppointedConceptsMember;        /// <summary>
        ///  Все назначенные концепты.
        ///  </summary>
        public IModelCollection<IAppointedConcept> AllAppointedConcepts => this.Registry.Factory.EnsureCollectionMember(ref _allAppointedConceptsMember,WrapperViewpointFactoryTable.AllAppointedConcepts, this).Collection;

        private Welletec.Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<Wrapper.FullMdm.Interfaces.IAppointedConcept>>? _effectiveAppointedConceptsMember;        /// <summary>
        ///  Это назначенные концепты с учетом порядка
        ///  </summary>
        public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts => this.Registry.Factory.EnsureCollectionMember(ref _effectiveAppointedConceptsMember,WrapperViewpointFactoryTable.EffectiveAppointedConcepts, this).Collection;

        private Welletec.Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<Wrapper.FullMdm.Interfaces.IConcept>>? _conceptsMember;
        /// <summary>
        /// Same cached-member pattern as above, here over the wrapped table's Concepts.
        /// </summary>
        public IModelCollection<IConcept> Concepts => this.Registry.Factory.EnsureCollectionMember(ref _conceptsMember,WrapperViewpointFactoryTable.Concepts, this).Collection;

        /// <summary>
        /// The wrapped parent appointer is converted by the factory. The "as" cast gives null when
        /// the result is not an IConceptAppointer.
        /// </summary>
        public IConceptAppointer SuperAppointer => this.Registry.Factory.Create(this.WrapperViewpointFactoryTable.SuperAppointer) as IConceptAppointer;

        private Welletec.Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<Wrapper.FullMdm.Interfaces.IConceptAppointer>>? _subAppointersMember;
        /// <summary>
        /// Sub-appointers use their own cache slot, following the same pattern as the concept
        /// collections.
        /// </summary>
        public IModelCollection<IConceptAppointer> SubAppointers => this.Registry.Factory.EnsureCollectionMember(ref _subAppointersMember,WrapperViewpointFactoryTable.SubAppointers, this).Collection;

        /// <summary>
        /// Флаг имеет смысл при выводе appointedConcept'ов на один уровень
        /// </summary>
        public bool IsReverseOrder { get => this.WrapperViewpointFactoryTable.IsReverseOrder; set => this.WrapperViewpointFactoryTable.IsReverseOrder = value; }
        
        /// <summary>
        /// The single wrapped object that every member delegates to. It is set only in the
        /// constructor.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTable WrapperViewpointFactoryTable { get; }
        /// <summary>
        /// Exposes the same wrapped table as a concept appointer. The add and remove methods call
        /// through this property.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => this.WrapperViewpointFactoryTable;
                            /// <summary>
                            /// Exposes the same wrapped object again, this time as an IDeleteable.
                            /// </summary>
                            public global::Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => this.WrapperViewpointFactoryTable;

        #region IConceptAppointer

        /// <summary>
        /// The null-conditional operator means a null concept is passed to the wrapped table as
        /// null rather than throwing here.
        /// </summary>
        public  IAppointedConcept GetAppointedConcept(IConcept concept) {
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept wrapperResult =
                this.WrapperViewpointFactoryTable.GetAppointedConcept(concept?.WrapperConcept);
            return this.Registry.Factory.Create(wrapperResult) as IAppointedConcept;

        }
        
        /// <summary>
        /// Follows the same pattern as GetAppointedConcept: a null argument is forwarded as null,
        /// and the result is converted and cast with "as".
        /// </summary>
        public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept) {
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IOverlappedAppointedConcept wrapperResult =
                this.WrapperViewpointFactoryTable.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
            return this.Registry.Factory.Create(wrapperResult) as IOverlappedAppointedConcept;

        }
        #endregion //IConceptAppointer

        #region IDeleteable

        /// <summary>
        /// Comparing with "== true" turns the nullable result into false when the wrapped table is
        /// null or reports that it is not alive.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperViewpointFactoryTable?.IsAlive == true;
        public override void WrapperSignAllDerived()
        {
            // The base class signs its derived state first; after that, the wrapped table is asked
            // to sign its own, which is skipped when it is null.
            base.WrapperSignAllDerived();
            WrapperViewpointFactoryTable?.SignAllDerived();
        }
        #endregion //IDeleteable

        #region IPropertyOwnerScope

        /// <summary>
        /// Exposes the wrapped table as a property owner scope for the scope registry and for
        /// callers.
        /// </summary>
        public global::Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => this.WrapperViewpointFactoryTable;

        /// <summary>
        /// Enumeration is delegated to the PropertyOwnerScopeRegistry, which is keyed by the
        /// wrapped table rather than by this API object.
        /// </summary>
        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
            => this.Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(this.WrapperViewpointFactoryTable);

        /// <summary>
        /// Delegates to the same registry with the same key, returning a model collection instead
        /// of a plain enumerable.
        /// </summary>
        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
            => this.Registry.PropertyOwnerScopeRegistry.ToCollection<T>(this.WrapperViewpointFactoryTable);

        /// <summary>
        /// Unlike the two methods above, this one passes the API object itself to the registry,
        /// along with the simplify flag.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
        {
            return this.Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        public bool Contains(IPropertyOwner propertyOwner)
        {
            // Membership is checked on the wrapped table using the owner's wrapped counterpart; a
            // null owner is forwarded as null.
            return WrapperViewpointFactoryTable.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        #endregion //IPropertyOwnerScope
    }
}
