/*
 * Adapts a multi-catalog object from the property-extension model to the full MDM API. Each member
 * reads or writes through WrapperMultiCatalog and turns the results into API objects with
 * Registry.Factory. Changes to ClassId and IsEntry, and adding or removing appointed concepts and
 * formulas, go through loggers from Registry.EventLoggersSource. Collection properties build their
 * collection member on first read and keep it in a field, so later reads reuse it. The constructor
 * must finish first: it stores the wrapped catalog, subscribes to it and sets Identifier, and
 * every member depends on the stored catalog.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes {
    using Welletec.Polynom.Common.Subscriptions;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.FullMdm.EventLog;
    using Welletec.Polynom.Wrapper.FullMdm.Helpers;
    using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
    using Welletec.Polynom.Wrapper.FullMdm.Registries;
    using Welletec.Polynom.Wrapper.FullMdm.Resources;
    using System;
    
    /// <summary>
    /// The class implements several API interfaces over one wrapped object. Each Wrapper* property
    /// near the end returns that same object, typed as the base wrapper interface the matching API
    /// interface expects.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class MultiCatalog : BaseCatalog, IMultiCatalog, ICatalogWithSecurity, IStructureItemWithTableSettings, IFormulaAppointer, IAbleToHaveClassId, IConceptAppointer, IReferenceEntry {
        
        /// <summary>
        /// Each of these fields caches the collection member for one collection property. It stays
        /// null until that property is first read, then holds the member built from the wrapped
        /// catalog's collection of the same name.
        /// </summary>
        private ICollectionWrappingMember<IAppointedConcept> _allAppointedConceptsMember;
        
        private ICollectionWrappingMember<IAppointedFormula> _allAppointedFormulasMember;
        
        private ICollectionWrappingMember<IAppointedConcept> _appointedConceptsMember;
        
        private ICollectionWrappingMember<IAppointedFormula> _appointedFormulasMember;
        
        private ICollectionWrappingMember<IConcept> _conceptsMember;
        
        private ICollectionWrappingMember<IAppointedConcept> _effectiveAppointedConceptsMember;
        
        private ICollectionWrappingMember<IConceptAppointer> _subAppointersMember;

        private ICollectionWrappingMember<IUser> _usersWithOwnTableSettingsMember;
        
        /// <summary>
        /// The same wrapped catalog goes to the base constructor and is also stored here under its
        /// specific multi-catalog type.
        /// </summary>
        public MultiCatalog(
                    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalog wrapperMultiCatalog,
                    IFullMdmRegistry registry,
                    ISubscriptionsManager subscriptionsManager,
                    IObjectIdMapper objectIdMapper) : 
                base(wrapperMultiCatalog, registry, subscriptionsManager, objectIdMapper) {
            // This assignment must come before the subscription below, because SubscribeTo reads
            // WrapperMultiCatalog.
            this.WrapperMultiCatalog = wrapperMultiCatalog;
            MainPropertySubscriber.SubscribeTo(this.WrapperMultiCatalog, new SubscriptionInfo(SubscriptionPriority.MainProperty), SubscriptionMode.Normal);
            // The ObjectType value is parsed from a fixed name; if the parse fails, Identifier is
            // not assigned here.
            if (Enum.TryParse<ObjectType>("MultiCatalog", out var objectType)) {
                this.Identifier = new ApiObjectIdentifier(objectType, this.WrapperMultiCatalog.ObjectId);
            }
        }
        
        /// <summary>
        /// Журнал регистрации событий, собынтия которого идентичны событиям элементов-назначателей.
        /// </summary>
        private ConceptAppointerLogger ConceptAppointerLogger => 
                Registry.EventLoggersSource.ConceptAppointerLogger;
        
        /// <summary>
        /// Журнал регистрации событий, собынтия которого идентичны событиям элементов-назначателей.
        /// </summary>
        private FormulaAppointerLogger FormulaAppointerLogger => 
                Registry.EventLoggersSource.FormulaAppointerLogger;

        /// <summary>
        /// The storage type is converted through EnumConverter on every read; nothing is cached.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperMultiCatalog.StorageType);
        
        /// <summary>
        /// Read straight from the wrapped catalog on each access.
        /// </summary>
        public override bool WrapperWriteAccess => WrapperMultiCatalog.WriteAccess;
        
        /// <summary>
        /// Set only in the constructor; every other member reads and writes through it.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalog WrapperMultiCatalog { get; }

        /// <inheritdoc cref="Security" />
        public ICatalogSecurity Security => (ICatalogSecurity)Registry.Factory.Create(WrapperMultiCatalog.Security);
        
        /// <inheritdoc cref="ClassId" />
        public string ClassId {
            get => WrapperMultiCatalog.ClassId;
            // The old value is read before the write so that the logger can record both values.
            set {
                string oldValue = this.ClassId;
                // Logging happens only on a real change. Setting "A" when ClassId is already "A"
                // logs nothing, but the value is still written below.
                if (oldValue != value) {
                    // The logger receives a setter for the wrapped catalog, the display name of
                    // the property and the old and new values.
                    Logger.LogPropertyEditing((catalog, _, newValue) => catalog.ClassId = newValue, WrapperMultiCatalog, StringResources.ClassIdentifier, oldValue, value);
                }
                // This runs outside the check, so the wrapped catalog receives every assignment,
                // changed or not.
                WrapperMultiCatalog.ClassId = value;
            }
        }
        
        /// <inheritdoc cref="IsEntry" />
        public bool IsEntry {
            get => WrapperMultiCatalog.IsEntry;
            // Works like the ClassId setter: it logs only on a change and always writes to the
            // wrapped catalog.
            set {
                bool oldValue = this.IsEntry;
                if (oldValue != value) {
                    Logger.LogPropertyEditing((catalog, _, newValue) => catalog.IsEntry = newValue, WrapperMultiCatalog, StringResources.QuickAccess, oldValue, value);
                }
                WrapperMultiCatalog.IsEntry = value;
            }
        }
        
        /// <summary>
        /// user must not be null, because WrapperUser is read without a null check. This method
        /// differs from CreateTableSettingsForUser only in its wrapper call: GetRoleUser here,
        /// EnsureRoleUser there.
        /// </summary>
        public IUserTableSettings GetTableSettingsForUser(IUser user) {
            var userSettings = this.WrapperStructureItemWithTableSettings.GetRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(userSettings);
        }
        
        public IUserTableSettings CreateTableSettingsForUser(IUser user) {
            // Uses EnsureRoleUser, unlike GetTableSettingsForUser; both hand the result to the
            // same factory method.
            var userSettings = this.WrapperStructureItemWithTableSettings.EnsureRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(userSettings);
        }
        
        /// <summary>
        /// No formulas are evaluated here. The registry builds an operation object for this
        /// appointer and returns it.
        /// </summary>
        public IAsyncOperation EvaluateFormulasAsync() {
            return Registry.AsyncOperationRegistry.CreateEvaluateAppointerFormulaAsyncOperation(this);
        }
        
        /// <summary>
        /// concept must not be null, because its WrapperConcept is read without a check.
        /// </summary>
        public IAppointedConcept AddAppointedConcept(IConcept concept) {
            // This is assigned only inside the action passed to the logger. If the logger does not
            // invoke that action, null reaches the factory below.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept resultWrapperAppointedConcept = null;
            
            ConceptAppointerLogger.LogAddAppointedConcept(() => {
                resultWrapperAppointedConcept = this.WrapperMultiCatalog.AddConcept(concept.WrapperConcept);
            }, WrapperMultiCatalog, concept.WrapperConcept);
            
            return Registry.Factory.CreateAppointedConcept(resultWrapperAppointedConcept);
        }
        
        public bool RemoveAppointedConcept(IConcept concept) {
            // The Boolean result comes back through the logger, which receives the removal as a
            // delegate along with the catalog and the concept.
            return ConceptAppointerLogger.LogRemoveAppointedConcept(() => this.WrapperMultiCatalog.RemoveConcept(concept.WrapperConcept), WrapperMultiCatalog, concept.WrapperConcept);
        }
        
        public bool RemoveConceptAndItsOwnRealizations(IConcept concept) {
            // This is logged with the same LogRemoveAppointedConcept call as plain removal, so a
            // log entry does not show whether realizations were removed too.
            return ConceptAppointerLogger.LogRemoveAppointedConcept(() => this.WrapperMultiCatalog.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept), WrapperMultiCatalog, concept.WrapperConcept);
        }
        
        /// <inheritdoc cref="IStructureItemWithSecurity.Security" />
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        IStructureSecurity IStructureItemWithSecurity.Security {
            get {
                // Returns the catalog-level Security, which in turn calls the factory on every
                // read; no field holds it, unlike the collections.
                return this.Security;
            }
        }
        
        /// <inheritdoc cref="AppointedFormulas" />
        public IModelCollection<IAppointedFormula> AppointedFormulas => 
                (_appointedFormulasMember ?? (_appointedFormulasMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula, IAppointedFormula>(WrapperMultiCatalog.AppointedFormulas, this, "AppointedFormulas"))).Collection;
        
        /// <inheritdoc cref="AllAppointedFormulas" />
        public IModelCollection<IAppointedFormula> AllAppointedFormulas => 
                (_allAppointedFormulasMember ?? (_allAppointedFormulasMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula, IAppointedFormula>(WrapperMultiCatalog.AllAppointedFormulas, this, "AllAppointedFormulas"))).Collection;
        
        /// <inheritdoc cref="Reference" />
        [MetaMemberType(MemberTypes.Role)]
        public IReference Reference => Registry.Factory.Create(WrapperMultiCatalog.Reference) as IReference;
        
        /// <inheritdoc cref="AppointedConcepts" />
        public IModelCollection<IAppointedConcept> AppointedConcepts => 
                (_appointedConceptsMember ?? (_appointedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(WrapperMultiCatalog.AppointedConcepts, this, "AppointedConcepts"))).Collection;
        
        /// <inheritdoc cref="AllAppointedConcepts" />
        public IModelCollection<IAppointedConcept> AllAppointedConcepts => 
                (_allAppointedConceptsMember ?? (_allAppointedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(WrapperMultiCatalog.AllAppointedConcepts, this, "AllAppointedConcepts"))).Collection;
        
        /// <inheritdoc cref="EffectiveAppointedConcepts" />
        public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts => 
                (_effectiveAppointedConceptsMember ?? (_effectiveAppointedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(WrapperMultiCatalog.EffectiveAppointedConcepts, this, "EffectiveAppointedConcepts"))).Collection;
        
        /// <inheritdoc cref="Concepts" />
        public IModelCollection<IConcept> Concepts => 
                (_conceptsMember ?? (_conceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperMultiCatalog.Concepts, this, "Concepts"))).Collection;
        
        /// <inheritdoc cref="SuperAppointer" />
        public IConceptAppointer SuperAppointer => Registry.Factory.Create(WrapperMultiCatalog.SuperAppointer) as IConceptAppointer;
        
        /// <inheritdoc cref="SubAppointers" />
        public IModelCollection<IConceptAppointer> SubAppointers => 
                (_subAppointersMember ?? (_subAppointersMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer, IConceptAppointer>(WrapperMultiCatalog.SubAppointers, this, "SubAppointers"))).Collection;
        
        /// <inheritdoc cref="IsReverseOrder" />
        public bool IsReverseOrder {
            // Unlike ClassId and IsEntry, this passes straight through to the wrapped catalog and
            // logs nothing.
            get => WrapperMultiCatalog.IsReverseOrder;
            set => WrapperMultiCatalog.IsReverseOrder = value;
        }
        
        /// <inheritdoc cref="TableSettings" />
        public IHierarchicalTableSettings TableSettings => Registry.Factory.Create(WrapperMultiCatalog.TableSettings) as IHierarchicalTableSettings;
        
        /// <inheritdoc cref="TableSettingsAreOverriddenForCurrentUser" />
        public bool TableSettingsAreOverriddenForCurrentUser {
            // Passes straight through without logging, like IsReverseOrder.
            get => WrapperMultiCatalog.TableSettingsAreOverriddenForCurrentUser;
            set => WrapperMultiCatalog.TableSettingsAreOverriddenForCurrentUser = value;
        }
        
        /// <inheritdoc cref="TableSettingsForCurrentUser" />
        public IUserTableSettings TableSettingsForCurrentUser => Registry.Factory.Create(WrapperMultiCatalog.TableSettingsForCurrentUser) as IUserTableSettings;
        
        /// <inheritdoc cref="UsersWithOwnTableSettings" />
        public IModelCollection<IUser> UsersWithOwnTableSettings => (_usersWithOwnTableSettingsMember ?? (_usersWithOwnTableSettingsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser, IUser>(WrapperMultiCatalog.UsersWithOwnTableSettings, this, "UsersWithOwnTableSettings"))).Collection;
        
        /// <summary>
        /// This and the following Wrapper* properties all return WrapperMultiCatalog, so each one
        /// is the same object seen through a different interface.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog => WrapperMultiCatalog;
        
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperMultiCatalog;
        
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperMultiCatalog;
        
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogWithSecurity WrapperCatalogWithSecurity => WrapperMultiCatalog;
        
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity => WrapperMultiCatalog;
        
        /// <summary>
        /// GetTableSettingsForUser and CreateTableSettingsForUser reach the role-user calls through
        /// this view.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => WrapperMultiCatalog;
        
        /// <summary>
        /// AddAppointedFormula passes this view to the formula logger as the appointer.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer => WrapperMultiCatalog;
        
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId => WrapperMultiCatalog;
        
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperMultiCatalog;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReferenceEntry WrapperReferenceEntry => WrapperMultiCatalog;

        /// <inheritdoc cref="RecalculateUniqueIdForInheritors" />
        public void RecalculateUniqueIdForInheritors() {
            // Delegates directly to the wrapped catalog and returns nothing.
            this.WrapperMultiCatalog.RecalculateUniqueIdForInheritors();
        }
        
        /// <inheritdoc cref="GetEffectiveClassId" />
        public string GetEffectiveClassId() {
            // The result comes from the wrapped catalog unchanged.
            return this.WrapperMultiCatalog.GetEffectiveClassId();
        }
        
        /// <inheritdoc cref="AddAppointedFormula" />
        public IAppointedFormula AddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula) {
            // The logger is read from the registry once and used for the single call below.
            var logger = FormulaAppointerLogger;
            // The delegate takes the qualifier, the appointer and the formula in that order. It
            // calls AddAppointedFormula on the appointer it receives, so the objects the logger
            // passes in determine where the formula is added.
            Func<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula> resultDelegate = (conceptPropertySource, wrapperFormulaAppointer, wrapperFormula) => wrapperFormulaAppointer.AddAppointedFormula(conceptPropertySource, wrapperFormula);
            // formulaTargetQualifier must not be null, since it is dereferenced without a check. A
            // null formula is passed on as null.
            var resWrapperAppointedFormula = logger.LogAddingAppointedFormula(resultDelegate, formulaTargetQualifier.WrapperFormulaTargetQualifier, this.WrapperFormulaAppointer, formula?.WrapperFormula);
            // The cast uses as, so the method returns null if the factory's object is not an
            // IAppointedFormula.
            return Registry.Factory.Create(resWrapperAppointedFormula) as IAppointedFormula;
        }
        
        /// <inheritdoc cref="CanAddAppointedFormula" />
        public bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula) {
            // Unlike AddAppointedFormula, both arguments may be null here; either one reaches the
            // wrapped catalog as null.
            return this.WrapperMultiCatalog.CanAddAppointedFormula(formulaTargetQualifier?.WrapperFormulaTargetQualifier, formula?.WrapperFormula);
        }
        
        /// <inheritdoc cref="GetAppointedConcept" />
        public IAppointedConcept GetAppointedConcept(IConcept concept) {
            // A null concept reaches the wrapped catalog as null, and a factory result that is not
            // an IAppointedConcept comes back as null.
            var resWrapperAppointedConcept = this.WrapperMultiCatalog.GetAppointedConcept(concept?.WrapperConcept);
            return Registry.Factory.Create(resWrapperAppointedConcept) as IAppointedConcept;
        }
        
        /// <inheritdoc cref="GetOverlappedAppointedConcept" />
        public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept) {
            // The same pattern as GetAppointedConcept: null input passes through, and a cast
            // mismatch yields null.
            var resWrapperOverlappedAppointedConcept = this.WrapperMultiCatalog.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
            return Registry.Factory.Create(resWrapperOverlappedAppointedConcept) as IOverlappedAppointedConcept;
        }

        public override bool WrapperIsAlive() {
            // Returns false when the wrapped catalog is null as well as when it reports that it is
            // not alive.
            return this.WrapperMultiCatalog?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived() {
            // The base work runs first. The wrapped catalog is then signed only if it is not null.
            base.WrapperSignAllDerived();
            this.WrapperMultiCatalog?.SignAllDerived();
        }
    }
}
