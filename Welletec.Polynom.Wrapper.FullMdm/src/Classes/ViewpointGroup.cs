/*
 * Adapts one core viewpoint group (WrapperViewpointGroup) to the API IViewpointGroup interface,
 * which serves both as a container of viewpoints and subgroups and as an appointer of concepts and
 * formulas. Every edit, creation, copy, move, removal and deletion goes to an event logger from
 * Registry.EventLoggersSource as a delegate that performs the core call, and core results are
 * turned back into API objects by Registry.Factory. Collection properties build their wrapping
 * members lazily and cache them in private fields. The many Wrapper* properties return the same
 * core object typed as the core interfaces that base classes and the registry expect.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using CoreBOSimpleProvider = Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using CoreCatalogization = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using CorePresentation = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using CoreClassIds = Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using CoreCatalogSecurity = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using CoreConcepts = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using CoreAppointing = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using CoreFormulas = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using CoreTable = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using CoreScopes = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using CoreStandardReferences = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using CoreViewpoints = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using CoreSecurityModel = Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class ViewpointGroup : BaseGroup, IViewpointGroup
    {
        /// <summary>
        /// Each field stays null until its matching collection property is first read. That read
        /// creates the member through Registry.Factory, and later reads reuse the cached member
        /// instead of wrapping the core collection again.
        /// </summary>
        private ICollectionWrappingMember<IAppointedConcept> _allAppointedConceptsMember;
        private ICollectionWrappingMember<IAppointedFormula> _allAppointedFormulasMember;
        private ICollectionWrappingMember<IAppointedConcept> _appointedConceptsMember;
        private ICollectionWrappingMember<IAppointedFormula> _appointedFormulasMember;
        private ICollectionWrappingMember<IConcept> _conceptsMember;
        private ICollectionWrappingMember<IAppointedConcept> _effectiveAppointedConceptsMember;
        private ICollectionWrappingMember<IConceptAppointer> _subAppointersMember;
        private ICollectionWrappingMember<IUser> _usersWithOwnTableSettingsMember;
        private ICollectionWrappingMember<IViewpointGroup> _viewpointGroupsMember;
        private ICollectionWrappingMember<IViewpoint> _viewpointsMember;
        /// <summary>
        /// The base constructor runs first, so Registry is already set when the logger is read from
        /// it. Subscribing with SubscriptionPriority.Highest ties this wrapper to core property
        /// changes of the group before lower-priority subscribers.
        /// </summary>
        public ViewpointGroup(CoreViewpoints.IViewpointGroup wrapperViewpointGroup, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperViewpointGroup, registry, subscriptionsManager, objectIdMapper)
        {
            Logger = Registry.EventLoggersSource.ViewpointGroupLogger;
            WrapperViewpointGroup = wrapperViewpointGroup;
            MainPropertySubscriber.SubscribeTo(WrapperViewpointGroup, new SubscriptionInfo(SubscriptionPriority.Highest));
            // Identifier is assigned only when ObjectType has a member named ViewpointGroup. If
            // parsing fails, the identifier keeps whatever value the base class left.
            if (Enum.TryParse("ViewpointGroup", out ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, wrapperViewpointGroup.ObjectId);
            }
        }

        /// <summary>
        /// The appointer loggers are looked up on the registry on every access rather than stored,
        /// unlike Logger, which is captured once in the constructor.
        /// </summary>
        private ConceptAppointerLogger ConceptAppointerLogger
        {
            get
            {
                return Registry.EventLoggersSource.ConceptAppointerLogger;
            }
        }

        private FormulaAppointerLogger FormulaAppointerLogger
        {
            get
            {
                return Registry.EventLoggersSource.FormulaAppointerLogger;
            }
        }

        /// <summary>
        /// The core storage type is translated into the API enum on each read through
        /// EnumConverter.
        /// </summary>
        public override ObjectStorageType WrapperStorageType
        {
            get
            {
                return EnumConverter.ToObjectStorageType(WrapperViewpointGroup.StorageType);
            }
        }

        public override bool WrapperWriteAccess
        {
            get
            {
                return WrapperViewpointGroup.WriteAccess;
            }
        }

        /// <summary>
        /// A delegate is returned, so the core Viewpoints collection is fetched each time the
        /// delegate is invoked, not when the property is read. Only viewpoints are exposed here,
        /// not nested viewpoint groups.
        /// </summary>
        public override Func<IModelCollection<IModelObject>> WrapperItems
        {
            get
            {
                return () => WrapperViewpointGroup.Viewpoints;
            }
        }

        public CoreViewpoints.IViewpointGroup WrapperViewpointGroup { get; }

        /// <summary>
        /// The explicit interface member forwards to the public Security property, so both views
        /// get a group security object built in the same way.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        IStructureSecurity IStructureItemWithSecurity.Security
        {
            get
            {
                return Security;
            }
        }

        /// <summary>
        /// A new group security wrapper is built by the factory on every read from the current core
        /// security object.
        /// </summary>
        public IGroupSecurity Security
        {
            get
            {
                return Registry.Factory.CreateGroupSecurity(WrapperViewpointGroup.Security);
            }
        }

        public string ClassId
        {
            get
            {
                return WrapperViewpointGroup.ClassId;
            }
            set
            {
                // Assigning the same class id does nothing. Otherwise, the core assignment is
                // performed by the delegate handed to the logger, which also receives the old and
                // new values and the display name of the property.
                string oldValue = ClassId;
                string newValue = value;
                if (oldValue != newValue)
                {
                    Logger.LogPropertyEditing<string, CoreViewpoints.IViewpointGroup>((group, _, o) => group.ClassId = o, WrapperViewpointGroup, StringResources.ClassIdentifier, oldValue, newValue);
                }
            }
        }

        public int IconCode
        {
            get
            {
                return WrapperViewpointGroup.IconCode;
            }
            set
            {
                // Equal values are skipped. When a logger is present the change goes through it.
                // Without one, the core icon code is set directly and nothing is logged.
                int oldValue = IconCode;
                int newValue = value;
                if (oldValue != newValue)
                {
                    if (Logger != null)
                    {
                        Logger.LogPropertyEditing<int, CoreViewpoints.IViewpointGroup>((viewpointGroup, _, o) => viewpointGroup.IconCode = o, WrapperViewpointGroup, StringResources.IconCode, oldValue, newValue);
                    }
                    else
                    {
                        WrapperViewpointGroup.IconCode = newValue;
                    }
                }
            }
        }

        /// <summary>
        /// The core table settings are looked up with GetRoleUser for the core user behind the API
        /// user. A null user throws NullReferenceException when WrapperUser is read.
        /// </summary>
        public IUserTableSettings GetTableSettingsForUser(IUser user)
        {
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings wrapper = WrapperStructureItemWithTableSettings.GetRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(wrapper);
        }

        /// <summary>
        /// Differs from GetTableSettingsForUser only in calling EnsureRoleUser on the core object
        /// instead of GetRoleUser. The result is wrapped by the same factory method.
        /// </summary>
        public IUserTableSettings CreateTableSettingsForUser(IUser user)
        {
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings wrapper = WrapperStructureItemWithTableSettings.EnsureRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(wrapper);
        }

        /// <summary>
        /// HasId picks the core overload: with an id the viewpoint is created under that id,
        /// otherwise the core call gets only the name. Protection is passed as its byte value, and
        /// the creation is logged against this group's structure item reference.
        /// </summary>
        public IViewpoint CreateViewpoint(string name, Guid? id = default, ObjectStorageType storageType = ObjectStorageType.Persistent, Protection protection = Protection.None)
        {
            CoreViewpoints.IViewpoint wrapperViewpoint = Registry.EventLoggersSource.ViewpointLogger.LogCreating(() => id.HasId() ? WrapperViewpointGroup.CreateViewpoint(id.Value, name, (byte)protection) : WrapperViewpointGroup.CreateViewpoint(name, (byte)protection), WrapperViewpointGroup.StructureItemReference);
            return Registry.Factory.CreateViewpoint(wrapperViewpoint);
        }

        public IViewpointGroup CopyTo(IViewpointGroupOwner groupOwner, string nameOfTheCopy, ClassificationCopyingOptions options = ClassificationCopyingOptions.None)
        {
            // The target owner's type picks the core overload, with a viewpoint catalog checked
            // before a viewpoint group. For any other owner the delegate yields null, and that
            // null is what reaches Registry.Factory.Create. The returned object is cast directly
            // to IViewpointGroup.
            Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.ClassificationCopyingOptions coreOptions = EnumConverter.FromClassificationCopyingOptions(options);
            CoreCatalogization.IBaseGroup wrapperCopy = Logger.LogCopying(_ => groupOwner is IViewpointCatalog c ? WrapperViewpointGroup.CopyTo(c.WrapperViewpointCatalog, nameOfTheCopy, coreOptions) : groupOwner is IViewpointGroup viewpointGroup ? WrapperViewpointGroup.CopyTo(viewpointGroup.WrapperViewpointGroup, nameOfTheCopy, coreOptions) : null, WrapperViewpointGroup);
            return (IViewpointGroup)Registry.Factory.Create(wrapperCopy);
        }


        /// <summary>
        /// The logging reference comes from the group's base catalog, cast to a viewpoint catalog.
        /// The cast throws InvalidCastException if that catalog is of another kind.
        /// </summary>
        public IViewpointGroup CreateViewpointGroup(string name, int? iconCode = default, Guid? id = default, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            CoreStandardReferences.IReference reference;
            reference = ((CoreViewpoints.IViewpointCatalog)WrapperViewpointGroup.BaseCatalog).Reference;

            // As in CreateViewpoint, a present id selects the id-taking overload of
            // CreateViewpointCatalogNode.
            CoreViewpoints.IViewpointGroup wrapperGroup = Logger.LogCreating(() => id.HasId() ? WrapperViewpointGroup.CreateViewpointCatalogNode(id.Value, name) : WrapperViewpointGroup.CreateViewpointCatalogNode(name), reference);
            // The icon code is set on the new core group after the logged creation, so the logger
            // never records it.
            if (iconCode.HasValue)
            {
                wrapperGroup.IconCode = iconCode.Value;
            }
            return Registry.Factory.CreateViewpointGroup(wrapperGroup);
        }

        public bool CanMoveTo(IViewpointGroupOwner groupOwner)
        {
            // A null target in the core call stands for the top level of the catalog, so passing a
            // catalog asks whether the group can become a root group. For example,
            // CanMoveTo(catalog) evaluates WrapperViewpointGroup.CanMoveTo(null). An owner that is
            // neither a catalog nor a group yields false.
            return groupOwner is IViewpointCatalog ? WrapperViewpointGroup.CanMoveTo(null) : groupOwner is IViewpointGroup viewpointGroup ? WrapperViewpointGroup.CanMoveTo(viewpointGroup?.WrapperViewpointGroup) : false;
        }

        public void MoveTo(IViewpointGroupOwner groupOwner)
        {
            // Both checks are independent, and an owner of any other type leaves the group where
            // it is. The old location logged is the parent group's name, or the parent catalog's
            // name when the group has no parent group.
            if (groupOwner is IViewpointGroup viewpointGroup)
            {
                Logger.LogMoving(catalogNode => catalogNode.MoveTo(viewpointGroup.WrapperViewpointGroup), WrapperViewpointGroup, WrapperViewpointGroup.BaseParentGroup != null ? WrapperViewpointGroup.BaseParentGroup.Name : WrapperViewpointGroup.ParentCatalog.Name, viewpointGroup.WrapperViewpointGroup.Name);
            }
            if (groupOwner is IViewpointCatalog viewpointCatalog)
            {
                // Moving into a catalog is done as MoveTo(null), which matches the null target
                // CanMoveTo uses for the catalog level.
                Logger.LogMoving(catalogNode => catalogNode.MoveTo(null), WrapperViewpointGroup, WrapperViewpointGroup.BaseParentGroup != null ? WrapperViewpointGroup.BaseParentGroup.Name : WrapperViewpointGroup.ParentCatalog.Name, viewpointCatalog.WrapperViewpointCatalog.Name);
            }
        }

        public IAppointedConcept AddAppointedConcept(IConcept concept)
        {
            // The core appointed concept is captured through the closure while the logger runs the
            // delegate. If the delegate is not invoked, the local stays null and null is passed to
            // the factory.
            CoreAppointing.IAppointedConcept appointedConcept = null;
            ConceptAppointerLogger.LogAddAppointedConcept(() => appointedConcept = WrapperViewpointGroup.AddConcept(concept.WrapperConcept), WrapperViewpointGroup, concept.WrapperConcept);
            return Registry.Factory.CreateAppointedConcept(appointedConcept);
        }

        public bool RemoveAppointedConcept(IConcept concept)
        {
            // The logger's boolean result is returned, so the caller sees whatever the logger
            // reports for the core RemoveConcept call.
            return ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperViewpointGroup.RemoveConcept(concept.WrapperConcept), WrapperViewpointGroup, concept.WrapperConcept);
        }

        public bool RemoveConceptAndItsOwnRealizations(IConcept concept)
        {
            // Logged with the same logger call as RemoveAppointedConcept, but the delegate runs
            // the core RemoveConceptAndItsOwnRealizations instead of RemoveConcept.
            return ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperViewpointGroup.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept), WrapperViewpointGroup, concept.WrapperConcept);
        }

        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            // Enumeration is done by the registry over the core group used as the scope. T limits
            // the results to one kind of property owner.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperViewpointGroup);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
        {
            // Unlike GetEnumerable, this passes the API object itself to the registry rather than
            // the core group, along with the simplify flag.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        public IAsyncOperation EvaluateFormulasAsync()
        {
            // The registry creates and returns an async operation for evaluating this appointer's
            // formulas. Whether and when it runs depends on that operation.
            return Registry.AsyncOperationRegistry.CreateEvaluateAppointerFormulaAsyncOperation(this);
        }

        public void Delete()
        {
            // Deletion of the core group happens inside the logger's delegate.
            Logger.LogDeleting(() => WrapperViewpointGroup.Delete(), WrapperViewpointGroup);
        }

        public IModelCollection<IAppointedFormula> AppointedFormulas
        {
            get
            {
                // The member is created with this wrapper as owner and the property name as member
                // name. The same lazy pattern, with its own field, is used by each collection
                // property below.
                return (_appointedFormulasMember ?? (_appointedFormulasMember = Registry.Factory.CreateCollectionMember<CoreFormulas.IAppointedFormula, IAppointedFormula>(WrapperViewpointGroup.AppointedFormulas, this, nameof(AppointedFormulas)))).Collection;
            }
        }

        public IModelCollection<IAppointedFormula> AllAppointedFormulas
        {
            get
            {
                // A separate core collection from AppointedFormulas, wrapped and cached in its own
                // member.
                return (_allAppointedFormulasMember ?? (_allAppointedFormulasMember = Registry.Factory.CreateCollectionMember<CoreFormulas.IAppointedFormula, IAppointedFormula>(WrapperViewpointGroup.AllAppointedFormulas, this, nameof(AllAppointedFormulas)))).Collection;
            }
        }

        public IModelCollection<IAppointedConcept> AppointedConcepts
        {
            get
            {
                // Backed by the core AppointedConcepts, as distinct from the All and Effective
                // variants below, each of which has its own cached member.
                return (_appointedConceptsMember ?? (_appointedConceptsMember = Registry.Factory.CreateCollectionMember<CoreAppointing.IAppointedConcept, IAppointedConcept>(WrapperViewpointGroup.AppointedConcepts, this, nameof(AppointedConcepts)))).Collection;
            }
        }

        public IModelCollection<IAppointedConcept> AllAppointedConcepts
        {
            get
            {
                return (_allAppointedConceptsMember ?? (_allAppointedConceptsMember = Registry.Factory.CreateCollectionMember<CoreAppointing.IAppointedConcept, IAppointedConcept>(WrapperViewpointGroup.AllAppointedConcepts, this, nameof(AllAppointedConcepts)))).Collection;
            }
        }

        public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts
        {
            get
            {
                return (_effectiveAppointedConceptsMember ?? (_effectiveAppointedConceptsMember = Registry.Factory.CreateCollectionMember<CoreAppointing.IAppointedConcept, IAppointedConcept>(WrapperViewpointGroup.EffectiveAppointedConcepts, this, nameof(EffectiveAppointedConcepts)))).Collection;
            }
        }

        public IModelCollection<IConcept> Concepts
        {
            get
            {
                return (_conceptsMember ?? (_conceptsMember = Registry.Factory.CreateCollectionMember<CoreConcepts.IConcept, IConcept>(WrapperViewpointGroup.Concepts, this, nameof(Concepts)))).Collection;
            }
        }

        public IConceptAppointer SuperAppointer
        {
            get
            {
                // With as, the result is null whenever the factory's object for the core super
                // appointer is not an IConceptAppointer.
                return Registry.Factory.Create(WrapperViewpointGroup.SuperAppointer) as IConceptAppointer;
            }
        }

        public IModelCollection<IConceptAppointer> SubAppointers
        {
            get
            {
                return (_subAppointersMember ?? (_subAppointersMember = Registry.Factory.CreateCollectionMember<CoreAppointing.IConceptAppointer, IConceptAppointer>(WrapperViewpointGroup.SubAppointers, this, nameof(SubAppointers)))).Collection;
            }
        }

        public bool IsReverseOrder
        {
            get
            {
                return WrapperViewpointGroup.IsReverseOrder;
            }
            set
            {
                // The flag is written straight to the core object with no logger involved, unlike
                // ClassId and IconCode.
                WrapperViewpointGroup.IsReverseOrder = value;
            }
        }

        public IModelCollection<IViewpointGroup> ViewpointGroups
        {
            get
            {
                return (_viewpointGroupsMember ?? (_viewpointGroupsMember = Registry.Factory.CreateCollectionMember<CoreViewpoints.IViewpointGroup, IViewpointGroup>(WrapperViewpointGroup.ViewpointGroups, this, nameof(ViewpointGroups)))).Collection;
            }
        }

        public IModelCollection<IViewpoint> Viewpoints
        {
            get
            {
                return (_viewpointsMember ?? (_viewpointsMember = Registry.Factory.CreateCollectionMember<CoreViewpoints.IViewpoint, IViewpoint>(WrapperViewpointGroup.Viewpoints, this, nameof(Viewpoints)))).Collection;
            }
        }

        /// <summary>
        /// Marked as a role member through MetaMemberType. The as cast yields null if the created
        /// object is not a viewpoint catalog.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IViewpointCatalog ParentCatalog
        {
            get
            {
                return Registry.Factory.Create(WrapperViewpointGroup.ParentCatalog) as IViewpointCatalog;
            }
        }

        /// <summary>
        /// Same pattern as ParentCatalog. A null result is possible when the created object is not
        /// an IViewpointGroup.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IViewpointGroup ParentGroup
        {
            get
            {
                return Registry.Factory.Create(WrapperViewpointGroup.ParentGroup) as IViewpointGroup;
            }
        }

        public IHierarchicalTableSettings TableSettings
        {
            get
            {
                // The core table settings are wrapped on every read. The as cast gives null if the
                // factory's result is not hierarchical table settings.
                return Registry.Factory.Create(WrapperViewpointGroup.TableSettings) as IHierarchicalTableSettings;
            }
        }

        public bool TableSettingsAreOverriddenForCurrentUser
        {
            get
            {
                return WrapperViewpointGroup.TableSettingsAreOverriddenForCurrentUser;
            }
            set
            {
                // Written straight through to the core object without logging.
                WrapperViewpointGroup.TableSettingsAreOverriddenForCurrentUser = value;
            }
        }

        public IUserTableSettings TableSettingsForCurrentUser
        {
            get
            {
                return Registry.Factory.Create(WrapperViewpointGroup.TableSettingsForCurrentUser) as IUserTableSettings;
            }
        }

        public IModelCollection<IUser> UsersWithOwnTableSettings
        {
            get
            {
                return (_usersWithOwnTableSettingsMember ?? (_usersWithOwnTableSettingsMember = Registry.Factory.CreateCollectionMember<CoreSecurityModel.IUser, IUser>(WrapperViewpointGroup.UsersWithOwnTableSettings, this, nameof(UsersWithOwnTableSettings)))).Collection;
            }
        }

        /// <summary>
        /// Each Wrapper* property returns the same core group, converted implicitly to one core
        /// interface. This compiles only because CoreViewpoints.IViewpointGroup derives from each
        /// of these interfaces.
        /// </summary>
        public CoreCatalogization.IBaseGroup WrapperBaseGroup
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreBOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CorePresentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CorePresentation.IAbleToHaveName WrapperAbleToHaveName
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CorePresentation.IAbleToHaveDescription WrapperAbleToHaveDescription
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreAppointing.IConceptAppointer WrapperConceptAppointer
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public IDeleteable WrapperDeleteableApiObject
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreViewpoints.IViewpointGroupOwner WrapperViewpointGroupOwner
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreCatalogization.IBaseGroupOwner WrapperBaseGroupOwner
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreCatalogSecurity.IGroupWithSecurity WrapperGroupWithSecurity
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreCatalogSecurity.IStructureItemWithSecurity WrapperStructureItemWithSecurity
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreScopes.IPropertyOwnerScope WrapperPropertyOwnerScope
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreFormulas.IFormulaAppointer WrapperFormulaAppointer
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        /// <summary>
        /// GetTableSettingsForUser and CreateTableSettingsForUser reach the core role-user lookups
        /// through this view.
        /// </summary>
        public CoreTable.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CorePresentation.IAbleToHaveIcon WrapperAbleToHaveIcon
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        public CoreStandardReferences.IStructureItem WrapperStructureItem
        {
            get
            {
                return WrapperViewpointGroup;
            }
        }

        /// <summary>
        /// Both methods forward straight to the core group with no logging.
        /// </summary>
        public void RecalculateUniqueIdForInheritors()
        {
            WrapperViewpointGroup.RecalculateUniqueIdForInheritors();
        }
        public string GetEffectiveClassId()
        {
            return WrapperViewpointGroup.GetEffectiveClassId();
        }
        public IAppointedFormula AddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula)
        {
            // The logger receives the core qualifier, this appointer and the core formula, and
            // runs the delegate that adds the appointed formula. A null formula is passed on as
            // null, but a null qualifier throws NullReferenceException before the logger is
            // called.
            CoreFormulas.IAppointedFormula wrapper = FormulaAppointerLogger.LogAddingAppointedFormula((conceptPropertySource, wrapperFormulaAppointer, wrapperFormula) => wrapperFormulaAppointer.AddAppointedFormula(conceptPropertySource, wrapperFormula), formulaTargetQualifier.WrapperFormulaTargetQualifier, WrapperFormulaAppointer, formula?.WrapperFormula);
            return Registry.Factory.Create(wrapper) as IAppointedFormula;
        }
        public bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula)
        {
            // Both arguments are null-tolerant here: a missing qualifier or formula reaches the
            // core check as null.
            return WrapperViewpointGroup.CanAddAppointedFormula(formulaTargetQualifier?.WrapperFormulaTargetQualifier, formula?.WrapperFormula);
        }
        public IAppointedConcept GetAppointedConcept(IConcept concept)
        {
            // A null concept is forwarded as null to the core lookup. The factory result is cast
            // with as, so any other type becomes null.
            CoreAppointing.IAppointedConcept wrapper = WrapperViewpointGroup.GetAppointedConcept(concept?.WrapperConcept);
            return Registry.Factory.Create(wrapper) as IAppointedConcept;
        }
        public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept)
        {
            // Same null handling as GetAppointedConcept, applied to the core appointed concept
            // behind the argument.
            CoreAppointing.IOverlappedAppointedConcept wrapper = WrapperViewpointGroup.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
            return Registry.Factory.Create(wrapper) as IOverlappedAppointedConcept;
        }
        public bool Contains(IPropertyOwner propertyOwner)
        {
            // A null owner reaches the core Contains as null.
            return WrapperViewpointGroup.Contains(propertyOwner?.WrapperPropertyOwner);
        }
        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            // Like GetEnumerable, the registry does the work with the core group as the scope.
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperViewpointGroup);
        }

        public override bool WrapperIsAlive()
        {
            // False is returned both when the core object does not implement IAbleToDie and when
            // it reports that it is not alive.
            return (WrapperViewpointGroup as IAbleToDie)?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class marks its derived data first. Then the core group does the same if it
            // is an IModelObject, and otherwise that step is skipped.
            base.WrapperSignAllDerived();

            (WrapperViewpointGroup as IModelObject)?.SignAllDerived();
        }
    }
}
