/*
 * Adapts an underlying wrapper viewpoint catalog to the FullMdm viewpoint catalog API by
 * forwarding nearly every member to WrapperViewpointCatalog and turning the results into API
 * objects through Registry.Factory. Changes such as editing ClassId, adding or removing appointed
 * concepts, creating viewpoint groups and adding appointed formulas are handed as delegates to
 * event loggers taken from Registry.EventLoggersSource, which wrap the wrapper call. Collection
 * properties build their wrapping members on first read and cache them in private fields. The
 * constructor sets up the logger, subscribes to the wrapper and assigns the identifier before any
 * member is used. The scope set operations throw NotSupportedException in this class.
 */
#nullable enable
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ViewpointCatalog : BaseCatalog, IViewpointCatalog
    {
        /// <summary>
        /// Each of these cached collection members stays null until its property is first read; the
        /// property then creates it once through Registry.Factory with ??=, so later reads return
        /// the Collection of the same wrapping member.
        /// </summary>
        private ICollectionWrappingMember<IAppointedConcept>? _allAppointedConceptsMember;
        
        private ICollectionWrappingMember<IAppointedFormula>? _allAppointedFormulasMember;
        
        private ICollectionWrappingMember<IAppointedConcept>? _appointedConceptsMember;
        
        private ICollectionWrappingMember<IAppointedFormula>? _appointedFormulasMember;
        
        private ICollectionWrappingMember<IConcept>? _conceptsMember;
        
        private ICollectionWrappingMember<IAppointedConcept>? _effectiveAppointedConceptsMember;
        
        private ICollectionWrappingMember<IConceptAppointer>? _subAppointersMember;
        
        private ICollectionWrappingMember<IUser>? _usersWithOwnTableSettingsMember;
        
        private ICollectionWrappingMember<IViewpointGroup>? _viewpointGroupsMember;

        public ViewpointCatalog(Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog wrapperViewpointCatalog, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperViewpointCatalog, registry, subscriptionsManager, objectIdMapper)
        {
            // Logger is the viewpoint catalog logger, which the ClassId setter uses to record
            // edits.
            Logger = Registry.EventLoggersSource.ViewpointCatalogLogger;
            WrapperViewpointCatalog = wrapperViewpointCatalog;
            // Registers the wrapper with MainPropertySubscriber at low subscription priority.
            MainPropertySubscriber.SubscribeTo(WrapperViewpointCatalog, new SubscriptionInfo(SubscriptionPriority.Low));
            // The identifier is set only if the literal name parses as an ObjectType member; if
            // parsing fails, Identifier is left as it was before this step.
            if (Enum.TryParse("ViewpointCatalog", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperViewpointCatalog.ObjectId);
            }
        }

        /// <summary>
        /// These three loggers are read from the registry on every access rather than cached, so
        /// they follow whatever EventLoggersSource currently returns.
        /// </summary>
        private ViewpointGroupLogger ViewpointGroupLogger => Registry.EventLoggersSource.ViewpointGroupLogger;

        private ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;

        private FormulaAppointerLogger FormulaAppointerLogger => Registry.EventLoggersSource.FormulaAppointerLogger;

        /// <summary>
        /// The wrapper's storage type is mapped to the API enum by EnumConverter on each read.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperViewpointCatalog.StorageType);

        public override bool WrapperWriteAccess => WrapperViewpointCatalog.WriteAccess;

        public Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog WrapperViewpointCatalog { get; }

        /// <summary>
        /// Each read asks the factory for a security object built from the wrapper's current
        /// Security value.
        /// </summary>
        public ICatalogSecurity Security => Registry.Factory.CreateCatalogSecurity(WrapperViewpointCatalog.Security);

        /// <summary>
        /// The explicit interface member returns the same value as the public Security property.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        IStructureSecurity IStructureItemWithSecurity.Security => Security;

        public string ClassId
        {
            get => WrapperViewpointCatalog.ClassId;
            // A log entry is written only when the value actually changes; for example, setting
            // "A" when ClassId is already "A" skips the logger. The direct assignment at the end
            // runs in every case.
            set
            {
                var oldValue = ClassId;
                var newValue = value;

                if (oldValue != newValue)
                {
                    // The logger receives the wrapper, a resource caption, the old and new values,
                    // and a delegate that assigns the new ClassId to a catalog.
                    Logger.LogPropertyEditing(
                        (Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog catalog, string oldValue, string newValue) => catalog.ClassId = newValue,
                        WrapperViewpointCatalog,
                        StringResources.ClassIdentifier,
                        oldValue,
                        newValue);
                }

                WrapperViewpointCatalog.ClassId = value;
            }
        }

        /// <summary>
        /// Differs from CreateTableSettingsForUser only in calling GetRoleUser on the wrapper
        /// instead of EnsureRoleUser; the wrapper result goes to the factory unchanged.
        /// </summary>
        public IUserTableSettings GetTableSettingsForUser(IUser user)
        {
            var wrapperUserTableSettings = WrapperStructureItemWithTableSettings.GetRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(wrapperUserTableSettings);
        }

        public IUserTableSettings CreateTableSettingsForUser(IUser user)
        {
            var wrapperUserTableSettings = WrapperStructureItemWithTableSettings.EnsureRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(wrapperUserTableSettings);
        }

        /// <summary>
        /// Formulas are not evaluated here; the registry builds an async operation for this catalog
        /// and the caller drives it.
        /// </summary>
        public IAsyncOperation EvaluateFormulasAsync()
        {
            return Registry.AsyncOperationRegistry.CreateEvaluateAppointerFormulaAsyncOperation(this);
        }

        public IAppointedConcept AddAppointedConcept(IConcept concept)
        {
            // The wrapper result is captured through this local, which the delegate passed to the
            // logger assigns.
            Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept? appointedConcept = null;
            ConceptAppointerLogger.LogAddAppointedConcept(
                () => appointedConcept = WrapperViewpointCatalog.AddConcept(concept.WrapperConcept),
                WrapperViewpointCatalog,
                concept.WrapperConcept);

            // The null-forgiving operator relies on the logger having run the delegate that
            // assigned appointedConcept.
            return Registry.Factory.CreateAppointedConcept(appointedConcept!);
        }

        public bool RemoveAppointedConcept(IConcept concept)
        {
            // The boolean returned is whatever the logger returns for the delegated RemoveConcept
            // call.
            return
                ConceptAppointerLogger.LogRemoveAppointedConcept(
                    () => WrapperViewpointCatalog.RemoveConcept(concept.WrapperConcept),
                    WrapperViewpointCatalog,
                    concept.WrapperConcept);
        }

        public bool RemoveConceptAndItsOwnRealizations(IConcept concept)
        {
            // Uses the same remove-appointed-concept logging as RemoveAppointedConcept, but the
            // delegate calls RemoveConceptAndItsOwnRealizations on the wrapper.
            return
                ConceptAppointerLogger.LogRemoveAppointedConcept(
                    () => WrapperViewpointCatalog.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept),
                    WrapperViewpointCatalog,
                    concept.WrapperConcept);
        }

        public IViewpointGroup CreateViewpointGroup(string name, int? iconCode = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // When id.HasId() holds, the wrapper overload taking an explicit id is used; otherwise
            // only the name is passed. Creation is logged against the catalog's Reference.
            var wrapperViewpointGroup = ViewpointGroupLogger.LogCreating(() => id.HasId() ? WrapperViewpointCatalog.CreateViewpointCatalogNode(id.Value, name) : WrapperViewpointCatalog.CreateViewpointCatalogNode(name), WrapperViewpointCatalog.Reference);
            // The icon code is applied after the logged creation and only when one was supplied,
            // so a null iconCode leaves the wrapper's value untouched.
            if (iconCode is not null)
            {
                wrapperViewpointGroup.IconCode = iconCode.Value;
            }

            return Registry.Factory.CreateViewpointGroup(wrapperViewpointGroup);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false)
            where T : class, IPropertyOwner
        {
            // Scope items are computed by the registry for this catalog, with simplify passed
            // through.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Except(IPropertyOwnerScope scope)
        {
            // Except, Intersect, Union and LinkedWith all throw NotSupportedException in this
            // class, whatever the arguments.
            throw new NotSupportedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope)
        {
            throw new NotSupportedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Union(IPropertyOwnerScope scope)
        {
            throw new NotSupportedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, LinkedWithOptions options)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            // Enumeration is delegated to PropertyOwnerScopeRegistry using the wrapper catalog as
            // the scope.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperViewpointCatalog);
        }
        
        /// <summary>
        /// The wrapper is cast to IFormulaAppointer to reach its collection, and nameof passes the
        /// property name to the collection member.
        /// </summary>
        public IModelCollection<IAppointedFormula> AppointedFormulas => (_appointedFormulasMember ??= Registry.Factory.CreateCollectionMember<Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula, IAppointedFormula>(((Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer)WrapperViewpointCatalog).AppointedFormulas, this, nameof(AppointedFormulas))).Collection;
        
        public IModelCollection<IAppointedFormula> AllAppointedFormulas => (_allAppointedFormulasMember ??= Registry.Factory.CreateCollectionMember<Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula, IAppointedFormula>(((Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer)WrapperViewpointCatalog).AllAppointedFormulas, this, nameof(AllAppointedFormulas))).Collection;
        
        public IModelCollection<IAppointedConcept> AppointedConcepts => (_appointedConceptsMember ??= Registry.Factory.CreateCollectionMember<Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(((Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointCatalog).AppointedConcepts, this, nameof(AppointedConcepts))).Collection;
        
        /// <summary>
        /// AppointedConcepts, AllAppointedConcepts and EffectiveAppointedConcepts each wrap a
        /// different collection of the wrapper viewpoint catalog and keep separate cached members.
        /// </summary>
        public IModelCollection<IAppointedConcept> AllAppointedConcepts => (_allAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember<Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(((Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointCatalog).AllAppointedConcepts, this, nameof(AllAppointedConcepts))).Collection;
        
        public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts => (_effectiveAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember<Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(((Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointCatalog).EffectiveAppointedConcepts, this, nameof(EffectiveAppointedConcepts))).Collection;
        
        public IModelCollection<IConcept> Concepts => (_conceptsMember ??= Registry.Factory.CreateCollectionMember<Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(((Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointCatalog).Concepts, this, nameof(Concepts))).Collection;
        
        /// <summary>
        /// Not cached; each read asks the factory again, and the as cast yields null when the
        /// factory result is not an IConceptAppointer.
        /// </summary>
        public IConceptAppointer? SuperAppointer => Registry.Factory.Create(((Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointCatalog).SuperAppointer) as IConceptAppointer;

        public IModelCollection<IConceptAppointer> SubAppointers => (_subAppointersMember ??= Registry.Factory.CreateCollectionMember<Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer, IConceptAppointer>(((Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer)WrapperViewpointCatalog).SubAppointers, this, nameof(SubAppointers))).Collection;
        
        /// <summary>
        /// Unlike ClassId, this property writes straight through to the wrapper without logging.
        /// </summary>
        public bool IsReverseOrder
        {
            get => WrapperViewpointCatalog.IsReverseOrder;
            set => WrapperViewpointCatalog.IsReverseOrder = value;
        }
        
        [MetaMemberType(MemberTypes.Role)]
        public IReference? Reference => Registry.Factory.Create(WrapperViewpointCatalog.Reference) as IReference;
        
        /// <summary>
        /// Wraps the wrapper's ViewpointGroups collection directly, without a cast.
        /// </summary>
        public IModelCollection<IViewpointGroup> ViewpointGroups => (_viewpointGroupsMember ??= Registry.Factory.CreateCollectionMember<Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroup, IViewpointGroup>(WrapperViewpointCatalog.ViewpointGroups, this, nameof(ViewpointGroups))).Collection;
        
        /// <summary>
        /// The wrapper is cast to IStructureItemWithTableSettings to read its table settings, and
        /// null comes back when the factory result is not IHierarchicalTableSettings.
        /// </summary>
        public IHierarchicalTableSettings? TableSettings => Registry.Factory.Create(((Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings)WrapperViewpointCatalog).TableSettings) as IHierarchicalTableSettings;
        
        /// <summary>
        /// Passes straight through to the wrapper in both directions, with no logging.
        /// </summary>
        public bool TableSettingsAreOverriddenForCurrentUser
        {
            get => WrapperViewpointCatalog.TableSettingsAreOverriddenForCurrentUser;
            set => WrapperViewpointCatalog.TableSettingsAreOverriddenForCurrentUser = value;
        }
        
        /// <summary>
        /// Built on each read from the wrapper's current-user settings; null when the factory
        /// result is not IUserTableSettings.
        /// </summary>
        public IUserTableSettings? TableSettingsForCurrentUser => Registry.Factory.Create(((Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings)WrapperViewpointCatalog).TableSettingsForCurrentUser) as IUserTableSettings;
        
        /// <summary>
        /// The element type comes from the security wrapper model, which is why the first generic
        /// argument names a different namespace.
        /// </summary>
        public IModelCollection<IUser> UsersWithOwnTableSettings => (_usersWithOwnTableSettingsMember ??= Registry.Factory.CreateCollectionMember<Polynom.Wrapper.Security.Extensions.Model.IUser, IUser>(((Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings)WrapperViewpointCatalog).UsersWithOwnTableSettings, this, nameof(UsersWithOwnTableSettings))).Collection;
        
        /// <summary>
        /// These Wrapper properties all return the same WrapperViewpointCatalog instance, each
        /// typed as one of the wrapper interfaces it is used through.
        /// </summary>
        public Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog => WrapperViewpointCatalog;

        public Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperViewpointCatalog;
        
        public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperViewpointCatalog;
        
        public Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperViewpointCatalog;

        public Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroupOwner WrapperViewpointGroupOwner => WrapperViewpointCatalog;
        
        public Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperViewpointCatalog;
        
        public Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperViewpointCatalog;
        
        public Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogWithSecurity WrapperCatalogWithSecurity => WrapperViewpointCatalog;
        
        public Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity => WrapperViewpointCatalog;
        
        public Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer => WrapperViewpointCatalog;
        
        public Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => WrapperViewpointCatalog;

        public Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId => WrapperViewpointCatalog;

        public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperViewpointCatalog;

        public Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IStructureItem WrapperStructureItem => WrapperViewpointCatalog;

        public void RecalculateUniqueIdForInheritors()
        {
            // Forwarded to the wrapper with no logging.
            WrapperViewpointCatalog.RecalculateUniqueIdForInheritors();
        }

        public string GetEffectiveClassId()
        {
            // Forwarded to the wrapper without any conversion.
            return WrapperViewpointCatalog.GetEffectiveClassId();
        }

        public IAppointedFormula? AddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula)
        {
            // The logger receives the target qualifier, the formula appointer and the wrapper
            // formula, and calls the delegate to add the formula. A null formula reaches the
            // logger as a null wrapper formula.
            var wrapperAppointedFormula = FormulaAppointerLogger.LogAddingAppointedFormula(
                (conceptPropertySource, wrapperFormulaAppointer, wrapperFormula) => wrapperFormulaAppointer.AddAppointedFormula(conceptPropertySource, wrapperFormula), 
                formulaTargetQualifier.WrapperFormulaTargetQualifier,
                WrapperFormulaAppointer,
                formula?.WrapperFormula);
            // The factory result is cast with as, so the method returns null when no
            // IAppointedFormula comes back.
            return Registry.Factory.Create(wrapperAppointedFormula) as IAppointedFormula;
        }

        public bool CanAddAppointedFormula(IFormulaTargetQualifier? formulaTargetQualifier, IFormula? formula)
        {
            // Null arguments are passed to the wrapper as null through the null-conditional
            // accessors.
            return WrapperViewpointCatalog.CanAddAppointedFormula(formulaTargetQualifier?.WrapperFormulaTargetQualifier, formula?.WrapperFormula);
        }

        public IAppointedConcept? GetAppointedConcept(IConcept? concept)
        {
            // A null concept is forwarded as null, and the result is null when the factory result
            // is not an IAppointedConcept.
            var wrapperAppointedConcept = WrapperViewpointCatalog.GetAppointedConcept(concept?.WrapperConcept);
            return Registry.Factory.Create(wrapperAppointedConcept) as IAppointedConcept;
        }

        public IOverlappedAppointedConcept? GetOverlappedAppointedConcept(IAppointedConcept? appointedConcept)
        {
            // Mirrors GetAppointedConcept, but takes an appointed concept and expects an
            // IOverlappedAppointedConcept back.
            var wrapperOverlappedAppointedConcept = WrapperViewpointCatalog.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
            return Registry.Factory.Create(wrapperOverlappedAppointedConcept) as IOverlappedAppointedConcept;
        }

        public bool Contains(IPropertyOwner? propertyOwner)
        {
            // A null propertyOwner is passed to the wrapper as null.
            return WrapperViewpointCatalog.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            // Like GetEnumerable, but the registry returns an IModelCollection for the wrapper
            // scope.
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperViewpointCatalog);
        }

        /// <summary>
        /// Reports false when the wrapper reference is null, instead of throwing.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperViewpointCatalog?.IsAlive ?? false;

        public override void WrapperSignAllDerived()
        {
            // The base class signs its derived items first, then the wrapper's SignAllDerived runs
            // if the wrapper is not null.
            base.WrapperSignAllDerived();
            WrapperViewpointCatalog?.SignAllDerived();
        }
    }
}
