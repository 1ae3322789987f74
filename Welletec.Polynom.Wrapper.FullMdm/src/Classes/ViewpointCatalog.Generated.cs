/*
 * Exposes a model viewpoint catalog through the API interfaces this class lists, by delegating
 * almost every member to the single wrapped object held in WrapperViewpointCatalog. Model results
 * are turned into API objects by Registry.Factory, and API arguments are unwrapped through their
 * Wrapper* properties before being passed down. Changes that should be recorded go through event
 * loggers taken from Registry.EventLoggersSource: the catalog logger for ClassId, and the group,
 * concept-appointer and formula-appointer loggers for creating groups and adding or removing
 * concepts and formulas. Collection properties are built lazily by the factory and cached in the
 * private soft-reference fields at the end of the class. The constructor must finish before any
 * member is used, because it assigns the wrapped catalog that every member reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Titles;
using Welletec.Polynom.Wrapper.Common.ModelForManagedMembers;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Enum = System.Enum;
using Guid = System.Guid;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	using System = global::System;
	using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
	using IModelViewpointCatalog = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog;
	using IModelViewpointGroup = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroup;
	using IModelViewpointGroupOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroupOwner;
	using IModelAppointedConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept;
	using IModelOverlappedAppointedConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IOverlappedAppointedConcept;
	using IModelConceptAppointer = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer;
	using IModelAppointedFormula = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula;
	using IModelFormulaAppointer = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer;
	using IModelUserTableSettings = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings;
	using IModelStructureItemWithTableSettings = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings;
	using IModelBaseCatalog = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog;
	using IModelBaseGroupOwner = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner;
	using IModelLocateableApiObject = Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject;
	using IModelAbleToHaveName = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName;
	using IModelAbleToHaveChangeableName = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName;
	using IModelPropertyOwnerScope = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope;
	using IModelCatalogWithSecurity = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogWithSecurity;
	using IModelStructureItemWithSecurity = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity;
	using IModelAbleToHaveClassId = Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveClassId;
	using IModelStructureItem = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IStructureItem;
	
	/// <summary>
	/// API wrapper for a viewpoint catalog; its state lives in the wrapped model object, and most
	/// members forward to it.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class ViewpointCatalog : BaseCatalog, IViewpointCatalog, IBaseCatalog, ILocateableApiObject, IAbleToHaveId, IApiObject, IApiEntity, IAbleToHaveName, IConceptAppointer, IViewpointGroupOwner, IBaseGroupOwner, IPropertyOwnerScope, ICatalogWithSecurity, IStructureItemWithSecurity, IFormulaAppointer, IStructureItemWithTableSettings, IAbleToHaveClassId, IAbleToHaveChangeableName, IStructureItem
	{
		/// <summary>
		/// The base constructor receives the same wrapped object, registry, subscriptions manager
		/// and id mapper, so base members and this class act on one model catalog.
		/// </summary>
		public ViewpointCatalog(IModelViewpointCatalog wrapperViewpointCatalog, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
			: base(wrapperViewpointCatalog, registry, subscriptionsManager, objectIdMapper)
		{
			// Takes the catalog-specific logger, which the ClassId setter uses.
			Logger = Registry.EventLoggersSource.ViewpointCatalogLogger;
			// Must be assigned before the subscription on the next line, which reads this
			// property.
			this.WrapperViewpointCatalog = wrapperViewpointCatalog;
			// Registers the main property subscriber on the wrapped catalog at the highest
			// subscription priority.
			MainPropertySubscriber.SubscribeTo(this.WrapperViewpointCatalog, new SubscriptionInfo(SubscriptionPriority.Highest), SubscriptionMode.Default);
			// The identifier is built only if "ViewpointCatalog" parses as an Enums.ObjectType
			// member; if it does not, this constructor leaves Identifier as it is.
			if (Enum.TryParse("ViewpointCatalog", out Enums.ObjectType objectType))
			{
				// Pairs the parsed object type with the wrapped catalog's ObjectId.
				Identifier = new ApiObjectIdentifier(objectType, this.WrapperViewpointCatalog.ObjectId);
			}
		}

		/// <summary>
		/// Looked up from the registry on every access rather than stored, like the two logger
		/// properties that follow.
		/// </summary>
		private ViewpointGroupLogger ViewpointGroupLogger
		{
			get => Registry.EventLoggersSource.ViewpointGroupLogger;
		}
		
		private ConceptAppointerLogger ConceptAppointerLogger
		{
			get => Registry.EventLoggersSource.ConceptAppointerLogger;
		}
		
		private FormulaAppointerLogger FormulaAppointerLogger
		{
			get => Registry.EventLoggersSource.FormulaAppointerLogger;
		}

		public override Enums.ObjectStorageType WrapperStorageType
		{
			// Converts the model storage type to the API enum on every read.
			get => this.WrapperViewpointCatalog.StorageType.ToObjectStorageType();
		}

		public override bool WrapperWriteAccess
		{
			get => this.WrapperViewpointCatalog.WriteAccess;
		}

		public IModelViewpointCatalog WrapperViewpointCatalog { get; }

		public ICatalogSecurity Security
		{
			// Asks the factory on each read for a security wrapper around the model catalog's
			// Security object.
			get => Registry.Factory.CreateCatalogSecurity(this.WrapperViewpointCatalog.Security);
		}

		public string ClassId
		{
			get => this.WrapperViewpointCatalog.ClassId;
			// Logging depends on the comparison with the current value. Setting the same string,
			// for example "A" over "A", skips the logger entirely, while a different value is
			// reported with both the old and the new string.
			set
			{
				string currentValue = this.ClassId;
				if (currentValue != value)
				{
					// The lambda gives the logger a way to apply the new value to the catalog,
					// together with the resource name of the edited property.
					Logger.LogPropertyEditing<string, IModelViewpointCatalog>
					(
						(catalog, _, newValue) => catalog.ClassId = newValue,
						this.WrapperViewpointCatalog,
						StringResources.ClassIdentifier,
						currentValue,
						value
					);
				}
				// Runs whether or not the value changed, so the wrapped catalog always receives
				// the assigned value.
				this.WrapperViewpointCatalog.ClassId = value;
			}
		}

		public IUserTableSettings GetTableSettingsForUser(IUser user)
		{
			// GetRoleUser is called on the table-settings view of the same catalog; user must be
			// non-null, since its WrapperUser is read directly.
			IModelUserTableSettings wrapperUserTableSettings = this.WrapperStructureItemWithTableSettings.GetRoleUser(user.WrapperUser);
			return Registry.Factory.CreateUserTableSettings(wrapperUserTableSettings);
		}

		public IUserTableSettings CreateTableSettingsForUser(IUser user)
		{
			// Differs from GetTableSettingsForUser only in calling EnsureRoleUser instead of
			// GetRoleUser on the model.
			IModelUserTableSettings wrapperUserTableSettings = this.WrapperStructureItemWithTableSettings.EnsureRoleUser(user.WrapperUser);
			return Registry.Factory.CreateUserTableSettings(wrapperUserTableSettings);
		}

		public IAsyncOperation EvaluateFormulasAsync()
		{
			// Returns an operation object from the async-operation registry with this catalog as
			// the appointer; the evaluation itself is left to that operation.
			return Registry.AsyncOperationRegistry.CreateEvaluateAppointerFormulaAsyncOperation(this);
		}

		public IAppointedConcept AddAppointedConcept(IConcept concept)
		{
			// Declared outside the lambda so the value assigned inside it is still available after
			// the logger call returns.
			IModelAppointedConcept appointedConcept = null;
			ConceptAppointerLogger.LogAddAppointedConcept
			(
				() => appointedConcept = this.WrapperViewpointCatalog.AddConcept(concept.WrapperConcept),
				this.WrapperViewpointCatalog,
				concept.WrapperConcept
			);
			// Wraps whatever the lambda stored; if the lambda did not run, the factory receives
			// null.
			return Registry.Factory.CreateAppointedConcept(appointedConcept);
		}

		public bool RemoveAppointedConcept(IConcept concept)
		{
			// The boolean result comes from the logger call, which wraps the model's
			// RemoveConcept.
			return ConceptAppointerLogger.LogRemoveAppointedConcept
			(
				() => this.WrapperViewpointCatalog.RemoveConcept(concept.WrapperConcept),
				this.WrapperViewpointCatalog,
				concept.WrapperConcept
			);
		}

		public bool RemoveConceptAndItsOwnRealizations(IConcept concept)
		{
			// Logged through the same remove-appointed-concept entry as RemoveAppointedConcept;
			// only the model call differs.
			return ConceptAppointerLogger.LogRemoveAppointedConcept
			(
				() => this.WrapperViewpointCatalog.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept),
				this.WrapperViewpointCatalog,
				concept.WrapperConcept
			);
		}

		public IViewpointGroup CreateViewpointGroup(string name, int? iconCode = default, Guid? id = default, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
		{
			// The overload that takes an explicit id is used when id.HasId() is true; otherwise
			// only the name is passed. Either call runs inside the group logger's creation entry,
			// together with the catalog's Reference.
			IModelViewpointGroup wrapperViewpointGroup = ViewpointGroupLogger.LogCreating
			(
				() => id.HasId() ? this.WrapperViewpointCatalog.CreateViewpointCatalogNode(id.Value, name) : this.WrapperViewpointCatalog.CreateViewpointCatalogNode(name),
				this.WrapperViewpointCatalog.Reference
			);

			// The icon is applied after creation and outside the logged call; a null iconCode
			// leaves the new group's icon as the model created it.
			if (iconCode.HasValue)
			{
				wrapperViewpointGroup.IconCode = iconCode.Value;
			}
			
			return Registry.Factory.CreateViewpointGroup(wrapperViewpointGroup);
		}
		
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T:class, IPropertyOwner
		{
			// Delegates to the registry with this API object, not the wrapped catalog; simplify is
			// passed through unchanged.
			return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
		}
		
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IPropertyOwnerScope Except(IPropertyOwnerScope scope)
		{
			throw new System.NotImplementedException();
		}
		
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope)
		{
			throw new System.NotImplementedException();
		}
		
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IPropertyOwnerScope Union(IPropertyOwnerScope scope)
		{
			throw new System.NotImplementedException();
		}
		
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, Enums.LinkedWithOptions options)
		{
			throw new System.NotImplementedException();
		}
		
		public IEnumerable<T> GetEnumerable<T>() where T:class, IPropertyOwner
		{
			// Unlike GetPropertyOwnerScopeItems, this passes the wrapped model catalog to the
			// scope registry.
			return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(this.WrapperViewpointCatalog);
		}


		/// <summary>
		/// Explicit implementation, so reading the structure-security interface returns the same
		/// factory-built ICatalogSecurity as the public Security property.
		/// </summary>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		IStructureSecurity IStructureItemWithSecurity.Security
		{
			get => this.Security;
		}

		public IModelCollection<IAppointedFormula> AppointedFormulas
		{
			// EnsureCollectionMember receives the cache field by ref, together with the model
			// collection, this owner and the member name. The returned member's Collection is the
			// API view; each collection property below follows the same pattern with its own
			// field.
			get => Registry.Factory.EnsureCollectionMember(ref this._appointedFormulasMember, this.WrapperViewpointCatalog.AppointedFormulas, this, nameof(AppointedFormulas)).Collection;
		}

		public IModelCollection<IAppointedFormula> AllAppointedFormulas
		{
			get => Registry.Factory.EnsureCollectionMember(ref this._allAppointedFormulasMember, this.WrapperViewpointCatalog.AllAppointedFormulas, this, nameof(AllAppointedFormulas)).Collection;
		}

		public IModelCollection<IAppointedConcept> AppointedConcepts
		{
			get => Registry.Factory.EnsureCollectionMember(ref this._appointedConceptsMember, this.WrapperViewpointCatalog.AppointedConcepts, this, nameof(AppointedConcepts)).Collection;
		}

		public IModelCollection<IAppointedConcept> AllAppointedConcepts
		{
			get => Registry.Factory.EnsureCollectionMember(ref this._allAppointedConceptsMember, this.WrapperViewpointCatalog.AllAppointedConcepts, this, nameof(AllAppointedConcepts)).Collection;
		}

		public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts
		{
			get => Registry.Factory.EnsureCollectionMember(ref this._effectiveAppointedConceptsMember, this.WrapperViewpointCatalog.EffectiveAppointedConcepts, this, nameof(EffectiveAppointedConcepts)).Collection;
		}

		public IModelCollection<IConcept> Concepts
		{
			get => Registry.Factory.EnsureCollectionMember(ref this._conceptsMember, this.WrapperViewpointCatalog.Concepts, this, nameof(Concepts)).Collection;
		}

		public IConceptAppointer SuperAppointer
		{
			// The factory result is cast with "as", so the value is null whenever the created
			// object is not an IConceptAppointer.
			get => Registry.Factory.Create(this.WrapperViewpointCatalog.SuperAppointer) as IConceptAppointer;
		}

		public IModelCollection<IConceptAppointer> SubAppointers
		{
			get => Registry.Factory.EnsureCollectionMember(ref this._subAppointersMember, this.WrapperViewpointCatalog.SubAppointers, this, nameof(SubAppointers)).Collection;
		}

		public bool IsReverseOrder
		{
			get => this.WrapperViewpointCatalog.IsReverseOrder;
			set => this.WrapperViewpointCatalog.IsReverseOrder = value;
		}

		[MetaMemberType(MemberTypes.Role)]
		public IReference Reference
		{
			// Marked as a role member; the wrapped catalog's Reference is converted through the
			// factory and cast with "as".
			get => Registry.Factory.Create(this.WrapperViewpointCatalog.Reference) as IReference;
		}

		public IModelCollection<IViewpointGroup> ViewpointGroups
		{
			get => Registry.Factory.EnsureCollectionMember(ref this._viewpointGroupsMember, this.WrapperViewpointCatalog.ViewpointGroups, this, nameof(ViewpointGroups)).Collection;
		}

		public IHierarchicalTableSettings TableSettings
		{
			// Read freshly from the model on every access, so nothing is cached as it is for the
			// collection properties.
			get => Registry.Factory.Create(this.WrapperViewpointCatalog.TableSettings) as IHierarchicalTableSettings;
		}

		public bool TableSettingsAreOverriddenForCurrentUser
		{
			get => this.WrapperViewpointCatalog.TableSettingsAreOverriddenForCurrentUser;
			set => this.WrapperViewpointCatalog.TableSettingsAreOverriddenForCurrentUser = value;
		}

		public IUserTableSettings TableSettingsForCurrentUser
		{
			// Reads the current user's table settings from the model on each access; the "as" cast
			// yields null if the result is not IUserTableSettings.
			get => Registry.Factory.Create(this.WrapperViewpointCatalog.TableSettingsForCurrentUser) as IUserTableSettings;
		}

		public IModelCollection<IUser> UsersWithOwnTableSettings
		{
			get => Registry.Factory.EnsureCollectionMember(ref this._usersWithOwnTableSettingsMember, this.WrapperViewpointCatalog.UsersWithOwnTableSettings, this, nameof(UsersWithOwnTableSettings)).Collection;
		}

		/// <summary>
		/// This and the following Wrapper* properties all return the same wrapped catalog, typed as
		/// each model interface that callers need.
		/// </summary>
		public IModelBaseCatalog WrapperBaseCatalog
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelLocateableApiObject WrapperLocateableApiObject
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelAbleToHaveName WrapperAbleToHaveName
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelConceptAppointer WrapperConceptAppointer
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelViewpointGroupOwner WrapperViewpointGroupOwner
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelBaseGroupOwner WrapperBaseGroupOwner
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelPropertyOwnerScope WrapperPropertyOwnerScope
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelCatalogWithSecurity WrapperCatalogWithSecurity
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelStructureItemWithSecurity WrapperStructureItemWithSecurity
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelFormulaAppointer WrapperFormulaAppointer
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelStructureItemWithTableSettings WrapperStructureItemWithTableSettings
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelAbleToHaveClassId WrapperAbleToHaveClassId
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelAbleToHaveChangeableName WrapperAbleToHaveChangeableName
		{
			get => this.WrapperViewpointCatalog;
		}

		public IModelStructureItem WrapperStructureItem
		{
			get => this.WrapperViewpointCatalog;
		}

		public void RecalculateUniqueIdForInheritors()
		{
			this.WrapperViewpointCatalog.RecalculateUniqueIdForInheritors();
		}

		public string GetEffectiveClassId()
		{
			return this.WrapperViewpointCatalog.GetEffectiveClassId();
		}

		public IAppointedFormula AddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula)
		{
			// The lambda receives the unwrapped qualifier, appointer and formula from the logger
			// and calls AddAppointedFormula on them. formulaTargetQualifier is dereferenced
			// without a null check, so it must be non-null, whereas a null formula is passed on as
			// null.
			IModelAppointedFormula result = FormulaAppointerLogger.LogAddingAppointedFormula
			(
				(conceptPropertySource, wrapperFormulaAppointer, wrapperFormula) => wrapperFormulaAppointer.AddAppointedFormula(conceptPropertySource, wrapperFormula),
				formulaTargetQualifier.WrapperFormulaTargetQualifier,
				this.WrapperFormulaAppointer,
				formula?.WrapperFormula
			);

			// Converted with "as", so a model result that does not map to IAppointedFormula comes
			// back as null.
			return Registry.Factory.Create(result) as IAppointedFormula;
		}

		public bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula)
		{
			// Both arguments are null-propagated, so null inputs reach the model's check as nulls
			// instead of throwing here.
			return this.WrapperViewpointCatalog.CanAddAppointedFormula(formulaTargetQualifier?.WrapperFormulaTargetQualifier, formula?.WrapperFormula);
		}

		public IAppointedConcept GetAppointedConcept(IConcept concept)
		{
			// A null concept is passed to the model as a null lookup key.
			IModelAppointedConcept result = this.WrapperViewpointCatalog.GetAppointedConcept(concept?.WrapperConcept);
			return Registry.Factory.Create(result) as IAppointedConcept;
		}

		public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept)
		{
			// Takes an already appointed concept and unwraps it before the model lookup.
			IModelOverlappedAppointedConcept result = this.WrapperViewpointCatalog.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
			return Registry.Factory.Create(result) as IOverlappedAppointedConcept;
		}

		public bool Contains(IPropertyOwner propertyOwner)
		{
			// A null owner is forwarded as null to the model's Contains.
			return this.WrapperViewpointCatalog.Contains(propertyOwner?.WrapperPropertyOwner);
		}

		public IModelCollection<T> ToCollection<T>() where T:class, IPropertyOwner
		{
			// Materialises the scope as a model collection through the scope registry, unlike
			// GetEnumerable, which returns a sequence.
			return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(this.WrapperViewpointCatalog);
		}

		public override bool WrapperIsAlive()
		{
			// Reports false when no wrapped catalog is set, instead of throwing.
			return this.WrapperViewpointCatalog?.IsAlive ?? false;
		}

		public override void WrapperSignAllDerived()
		{
			// Base members are signed first, then the wrapped catalog, which is skipped if it is
			// null.
			base.WrapperSignAllDerived();
			this.WrapperViewpointCatalog?.SignAllDerived();
		}
		
		/// <summary>
		/// Cache slots for the lazily built collection members, each filled by
		/// EnsureCollectionMember through its ref parameter and read again on later accesses of the
		/// matching property.
		/// </summary>
		private Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<IAppointedFormula>> _appointedFormulasMember;
		private Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<IAppointedFormula>> _allAppointedFormulasMember;
		private Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<IAppointedConcept>> _appointedConceptsMember;
		private Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<IAppointedConcept>> _allAppointedConceptsMember;
		private Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<IAppointedConcept>> _effectiveAppointedConceptsMember;
		private Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<IConcept>> _conceptsMember;
		private Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<IConceptAppointer>> _subAppointersMember;
		private Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<IViewpointGroup>> _viewpointGroupsMember;
		private Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<IUser>> _usersWithOwnTableSettingsMember;
	}
}
