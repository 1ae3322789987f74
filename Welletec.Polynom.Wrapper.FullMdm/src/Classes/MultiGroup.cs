/*
 * Adapts a lower-level multi-group object from the wrapper layer to the FullMdm model interfaces,
 * forwarding nearly every read and call to the wrapped instance held in WrapperMultiGroup. Changes
 * to the group's settings and appointments pass through event loggers reached via the registry,
 * which receive a lambda that applies the change. Wrapped results travel back out through
 * Registry.Factory, so callers only see model types and never the wrapper types. Collection
 * properties build their model collection on first read and cache it in a private field. The many
 * Wrapper* properties return the same wrapped object typed as each wrapper interface it fills.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class MultiGroup : BaseGroup, IMultiGroup
    {
        /// <summary>
        /// Each of these fields caches the collection member for one collection property and stays
        /// null until that property is first read.
        /// </summary>
        private ICollectionWrappingMember<IAppointedConcept> _allAppointedConceptsMember;
        private ICollectionWrappingMember<IAppointedFormula> _allAppointedFormulasMember;
        private ICollectionWrappingMember<IAppointedConcept> _appointedConceptsMember;
        private ICollectionWrappingMember<IAppointedFormula> _appointedFormulasMember;
        private ICollectionWrappingMember<IConcept> _conceptsMember;
        private ICollectionWrappingMember<IAppointedConcept> _effectiveAppointedConceptsMember;
        private ICollectionWrappingMember<IMultiCatalogedItem> _multiCatalogedItemsMember;
        private ICollectionWrappingMember<IConceptAppointer> _subAppointersMember;
        private ICollectionWrappingMember<IUser> _usersWithOwnTableSettingsMember;

        public MultiGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup wrapperMultiGroup,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(wrapperMultiGroup, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperMultiGroup = wrapperMultiGroup;
            // Subscribes the base class's property subscriber to the wrapped group at high
            // priority, so changes on the wrapped object reach this adapter.
            MainPropertySubscriber.SubscribeTo(WrapperMultiGroup, new SubscriptionInfo(SubscriptionPriority.High));

            // The identifier is only replaced when ObjectType has a member named "MultiGroup";
            // otherwise Identifier keeps whatever value the base constructor left.
            if (Enum.TryParse("MultiGroup", out ObjectType resultType))
            {
                Identifier = new ApiObjectIdentifier(resultType, WrapperMultiGroup.ObjectId);
            }
        }

        /// <summary>
        /// Read through the registry on each access, so no logger reference is stored in this
        /// object.
        /// </summary>
        private ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;

        private FormulaAppointerLogger FormulaAppointerLogger => Registry.EventLoggersSource.FormulaAppointerLogger;

        public override ObjectStorageType WrapperStorageType => WrapperMultiGroup.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperMultiGroup.WriteAccess;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup WrapperMultiGroup { get; }

        /// <summary>
        /// Calls the factory on every read instead of caching, unlike the collection properties
        /// below.
        /// </summary>
        public IGroupSecurity? Security => Registry.Factory.CreateGroupSecurity(WrapperMultiGroup.Security);

        public bool IsEntry
        {
            get => WrapperMultiGroup.IsEntry;
            set
            {
                var prevValue = IsEntry;
                var newValue = value;
                // Equal values return without logging, so re-assigning the current value creates
                // no edit entry.
                if (prevValue != newValue)
                {
                    // The logger gets a lambda that sets the value on the node it is handed,
                    // together with the wrapped group, a resource label and both values, so it can
                    // record the change alongside applying it.
                    Logger.LogPropertyEditing((catalogNode, oldValue, newValue) => catalogNode.IsEntry = newValue,
                        WrapperMultiGroup, StringResources.QuickAccess, prevValue, newValue);


                }
            }
        }

        public string ClassId
        {
            get => WrapperMultiGroup.ClassId;
            set
            {
                var prevValue = ClassId;
                var newValue = value;
                if (prevValue != newValue)
                {

                    // Same pattern as IsEntry: the edit is applied by the logger's callback and
                    // labelled with the class identifier resource.
                    Logger.LogPropertyEditing((catalogNode, oldValue, newValue) => catalogNode.ClassId = newValue,
                        WrapperMultiGroup, StringResources.ClassIdentifier, prevValue, newValue);
                }
            }
        }

        public int IconCode
        {
            get => WrapperMultiGroup.IconCode;
            set
            {
                var prevValue = IconCode;
                var newValue = value;
                if (prevValue != newValue)
                {
                    // With no Logger the new icon code is written straight to the wrapped group,
                    // so the change still happens, but nothing is logged.
                    if (Logger != null)
                    {
                        Logger.LogPropertyEditing((group, oldValue, newValue) => group.IconCode = newValue,
                            WrapperMultiGroup, StringResources.IconCode, prevValue, value);
                    }
                    else
                    {
                        WrapperMultiGroup.IconCode = newValue;
                    }
                }
            }
        }

        /// <summary>
        /// The concept must not be null, since its WrapperConcept is read without a null check.
        /// </summary>
        public IAppointedConcept AddAppointedConcept(IConcept concept)
        {
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept appointedConcept = null;
            // The new wrapped appointment is handed out of the lambda through the captured local,
            // and that local is read only after the logger call has returned.
            ConceptAppointerLogger.LogAddAppointedConcept(() =>
            {
                appointedConcept = WrapperMultiGroup.AddConcept(concept.WrapperConcept);
            }, WrapperMultiGroup, concept.WrapperConcept);

            // Converts the wrapped appointment into its model counterpart through the factory.
            return Registry.Factory.CreateAppointedConcept(appointedConcept);
        }

        /// <summary>
        /// Returns the wrapped group's RemoveConcept result as passed back by the logger; concept
        /// must not be null.
        /// </summary>
        public bool RemoveAppointedConcept(IConcept concept)
        {
            return ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperMultiGroup.RemoveConcept(concept.WrapperConcept),
                WrapperMultiGroup, concept.WrapperConcept);
        }

        /// <summary>
        /// Logged the same way as RemoveAppointedConcept, but calls
        /// RemoveConceptAndItsOwnRealizations on the wrapped group.
        /// </summary>
        public bool RemoveConceptAndItsOwnRealizations(IConcept concept)
        {
            return ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperMultiGroup.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept),
                WrapperMultiGroup, concept.WrapperConcept);
        }

        public IAsyncOperation EvaluateFormulasAsync()
        {
            // Passes this group to the registry's async-operation factory and returns the
            // operation it creates.
            return Registry.AsyncOperationRegistry.CreateEvaluateAppointerFormulaAsyncOperation(this);
        }

        public IUserTableSettings GetTableSettingsForUser(IUser user)
        {
            // Looks up the user's settings on the wrapped group through its table-settings
            // interface; the user must not be null.
            var wrapperUserTableSettings = WrapperStructureItemWithTableSettings.GetRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(wrapperUserTableSettings);
        }

        public IUserTableSettings CreateTableSettingsForUser(IUser user)
        {
            // Differs from GetTableSettingsForUser only by calling EnsureRoleUser instead of
            // GetRoleUser on the same wrapped object.
            var wrapperUserTableSettings = WrapperStructureItemWithTableSettings.EnsureRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(wrapperUserTableSettings);
        }

        /// <summary>
        /// Explicit implementation that returns the nullable group security above under the
        /// structure-security interface.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        IStructureSecurity IStructureItemWithSecurity.Security => Security;

        public void Delete()
        {
            // Passes the wrapped Delete method to the logger so the deletion runs through it.
            Logger.LogDeleting(WrapperMultiGroup.Delete, WrapperMultiGroup);
        }

        /// <summary>
        /// Builds the collection member once on first read, linked to this owner and the property
        /// name, then reuses it; AllAppointedConcepts, EffectiveAppointedConcepts, Concepts and the
        /// other collections below follow this pattern.
        /// </summary>
        public IModelCollection<IAppointedConcept> AppointedConcepts => (_appointedConceptsMember ?? (_appointedConceptsMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(WrapperMultiGroup.AppointedConcepts, this, nameof(AppointedConcepts)))).Collection;

        public IModelCollection<IAppointedConcept> AllAppointedConcepts => (_allAppointedConceptsMember ?? (_allAppointedConceptsMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(WrapperMultiGroup.AllAppointedConcepts, this, nameof(AllAppointedConcepts)))).Collection;

        public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts => (_effectiveAppointedConceptsMember ?? (_effectiveAppointedConceptsMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(WrapperMultiGroup.EffectiveAppointedConcepts, this, nameof(EffectiveAppointedConcepts)))).Collection;

        public IModelCollection<IConcept> Concepts => (_conceptsMember ?? (_conceptsMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperMultiGroup.Concepts, this, nameof(Concepts)))).Collection;

        /// <summary>
        /// The as cast yields null when the factory's result is not an IConceptAppointer.
        /// </summary>
        public IConceptAppointer SuperAppointer => Registry.Factory.Create(WrapperMultiGroup.SuperAppointer) as IConceptAppointer;

        public IModelCollection<IConceptAppointer> SubAppointers => (_subAppointersMember ?? (_subAppointersMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer, IConceptAppointer>(WrapperMultiGroup.SubAppointers, this, nameof(SubAppointers)))).Collection;

        /// <summary>
        /// Unlike IsEntry, ClassId and IconCode, this setter writes to the wrapped group directly
        /// with no logging or change check.
        /// </summary>
        public bool IsReverseOrder
        {
            get => WrapperMultiGroup.IsReverseOrder;
            set => WrapperMultiGroup.IsReverseOrder = value;
        }

        public IModelCollection<IAppointedFormula> AppointedFormulas => (_appointedFormulasMember ?? (_appointedFormulasMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula, IAppointedFormula>(WrapperMultiGroup.AppointedFormulas, this, nameof(AppointedFormulas)))).Collection;

        public IModelCollection<IAppointedFormula> AllAppointedFormulas => (_allAppointedFormulasMember ?? (_allAppointedFormulasMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula, IAppointedFormula>(WrapperMultiGroup.AllAppointedFormulas, this, nameof(AllAppointedFormulas)))).Collection;

        public IHierarchicalTableSettings TableSettings => Registry.Factory.Create(WrapperMultiGroup.TableSettings) as IHierarchicalTableSettings;

        public bool TableSettingsAreOverriddenForCurrentUser
        {
            get => WrapperMultiGroup.TableSettingsAreOverriddenForCurrentUser;
            // Written directly to the wrapped group, without a logger or a comparison with the
            // current value.
            set => WrapperMultiGroup.TableSettingsAreOverriddenForCurrentUser = value;
        }

        /// <summary>
        /// Converted through the generic factory Create; the as cast gives null when the result is
        /// not IUserTableSettings.
        /// </summary>
        public IUserTableSettings TableSettingsForCurrentUser => Registry.Factory.Create(WrapperMultiGroup.TableSettingsForCurrentUser) as IUserTableSettings;

        public IModelCollection<IUser> UsersWithOwnTableSettings => (_usersWithOwnTableSettingsMember ?? (_usersWithOwnTableSettingsMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser, IUser>(WrapperMultiGroup.UsersWithOwnTableSettings, this, nameof(UsersWithOwnTableSettings)))).Collection;

        public IModelCollection<IMultiCatalogedItem> MultiCatalogedItems => (_multiCatalogedItemsMember ?? (_multiCatalogedItemsMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem, IMultiCatalogedItem>(WrapperMultiGroup.MultiCatalogedItems, this, nameof(MultiCatalogedItems)))).Collection;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup WrapperBaseGroup => WrapperMultiGroup;
        /// <summary>
        /// The only one of these Wrapper* properties that needs an explicit cast, so it throws
        /// InvalidCastException if the wrapped group does not implement ILocateableApiObject.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => (Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject)WrapperMultiGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperMultiGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperMultiGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperMultiGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReferenceEntry WrapperReferenceEntry => WrapperMultiGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperMultiGroup;

        public IDeleteable WrapperDeleteableApiObject { get => WrapperMultiGroup; }
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupWithSecurity WrapperGroupWithSecurity => WrapperMultiGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity
        {
            get => WrapperMultiGroup;
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer { get => WrapperMultiGroup; }

        /// <summary>
        /// formulaTargetQualifier must not be null because it is dereferenced directly, while a
        /// null formula is passed on as null.
        /// </summary>
        public IAppointedFormula AddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula)
        {
            // The logger receives the target qualifier, the formula appointer and the wrapped
            // formula, and calls the lambda with them; the lambda's return value comes back as the
            // wrapped appointed formula.
            var wrapperAppointedFormula = FormulaAppointerLogger.LogAddingAppointedFormula((conceptPropertySource, wrapperFormulaAppointer, wrapperFormula) =>
            {
                return wrapperFormulaAppointer.AddAppointedFormula(conceptPropertySource, wrapperFormula);
            }, formulaTargetQualifier.WrapperFormulaTargetQualifier, WrapperFormulaAppointer, formula?.WrapperFormula);
            // Gives null when the factory's result is not an IAppointedFormula.
            return Registry.Factory.Create(wrapperAppointedFormula) as IAppointedFormula;
        }

        public bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula)
        {
            // Both arguments are null-conditional, so null inputs reach the wrapped check as null
            // and do not throw here.
            return WrapperMultiGroup.CanAddAppointedFormula(formulaTargetQualifier?.WrapperFormulaTargetQualifier, formula?.WrapperFormula);
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings
        {
            get => WrapperMultiGroup;
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId { get => WrapperMultiGroup; }

        /// <summary>
        /// Runs directly on the wrapped group with no logging.
        /// </summary>
        public void RecalculateUniqueIdForInheritors()
        {
            WrapperMultiGroup.RecalculateUniqueIdForInheritors();
        }

        public string GetEffectiveClassId()
        {
            return WrapperMultiGroup.GetEffectiveClassId();
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon WrapperAbleToHaveIcon => WrapperMultiGroup;

        /// <summary>
        /// A null concept is forwarded as null; the as cast gives null when the factory's result is
        /// not an IAppointedConcept.
        /// </summary>
        public IAppointedConcept GetAppointedConcept(IConcept concept)
        {
            var appointedConcept = WrapperMultiGroup.GetAppointedConcept(concept?.WrapperConcept);
            return Registry.Factory.Create(appointedConcept) as IAppointedConcept;
        }

        /// <summary>
        /// Same null handling as GetAppointedConcept, with the result cast to
        /// IOverlappedAppointedConcept.
        /// </summary>
        public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept)
        {
            var overlappedAppointedConcept = WrapperMultiGroup.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
            return Registry.Factory.Create(overlappedAppointedConcept) as IOverlappedAppointedConcept;
        }

        /// <summary>
        /// Marked with the Unsafe operation option, and the removal is forwarded directly without
        /// going through any logger.
        /// </summary>
        [MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        public bool RemoveMultiCatalogedItem(IMultiCatalogedItem multiCatalogedItem)
        {
            return WrapperMultiGroup.RemoveMultiCatalogedItem(multiCatalogedItem?.WrapperMultiCatalogedItem);
        }

        public override bool WrapperIsAlive()
        {
            // Returns false when the wrapped group is null as well as when it reports itself not
            // alive.
            return WrapperMultiGroup?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class signs first, and then the wrapped group signs its own derived items
            // if it is not null.
            base.WrapperSignAllDerived();
            WrapperMultiGroup?.SignAllDerived();
        }
    }
}
