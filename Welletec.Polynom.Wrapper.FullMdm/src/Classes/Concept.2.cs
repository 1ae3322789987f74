/*
 * Concept exposes a lower-level concept object (WrapperConcept) through the API's IConcept
 * interface. Reads go straight to that object. Name and Code edits, creation, deletion and
 * property-source changes go through ConceptLogger, which is handed the lambda that makes the
 * change. Lower-level results are turned into API objects by Registry.Factory. The constructor
 * stores the wrapped concept, subscribes it and sets Identifier, and the collection properties
 * build their wrapping members lazily and cache them in private fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using WrapperConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;
using WrapperContract = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract;
using WrapperConceptStatisticExtensions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Statistic.ConceptDeleteStatisticExtensions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using objectId = System.Guid;
using @string = System.String;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

/// <summary>
/// Every member reads or changes the single wrapped concept passed to the constructor; this class
/// holds no model data of its own beyond cached collection members.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class Concept : ApiObject, IConcept
{
	#region Constructor
	
	/// <summary>
	/// The subscriptions manager, id mapper and registry go to the base ApiObject, which makes
	/// Registry and MainPropertySubscriber available to the rest of the class.
	/// </summary>
	public Concept(WrapperConcept wrapperConcept, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
		: base(subscriptionsManager, objectIdMapper, registry)
	{
		// This assignment has to come first, because the subscription and the identifier below
		// both read the WrapperConcept property.
		WrapperConcept = wrapperConcept;
		// MainPropertySubscriber is subscribed to the wrapped concept at AboveNormal priority.
		MainPropertySubscriber.SubscribeTo(WrapperConcept, new SubscriptionInfo(SubscriptionPriority.AboveNormal));
		// Identifier pairs the ObjectType parsed from the text "Concept" with the wrapped
		// concept's ObjectId; if that parse fails, Identifier is not assigned here.
		if (Enum.TryParse("Concept", out ObjectType wt))
			Identifier = new ApiObjectIdentifier(wt, WrapperConcept.ObjectId);
	}

	#endregion Constructor

	#region Properties

	/// <summary>
	/// The logger is looked up through Registry.EventLoggersSource on every access rather than
	/// stored, so it follows whatever the registry currently holds.
	/// </summary>
	private ConceptLogger ConceptLogger => Registry.EventLoggersSource.ConceptLogger;

	/// <summary>
	/// The wrapped concept's storage type is converted with ToObjectStorageType on each read, so
	/// the value is never cached.
	/// </summary>
	public override ObjectStorageType WrapperStorageType => WrapperConcept.StorageType.ToObjectStorageType();

	public override bool WrapperWriteAccess => WrapperConcept.WriteAccess;

	public WrapperConcept WrapperConcept { get; }

	public @string Name
	{
		get => WrapperConcept.Name;
		// The setter compares with string inequality, which is ordinal and case-sensitive. Setting
		// "A" when Name is already "A" does nothing, while "a" counts as a change. On a change the
		// logger receives a lambda that performs the assignment, plus the wrapped concept, the
		// Name resource label and both values.
		set
		{
			var oldValue = Name;
			var newValue = value;
			if (oldValue != newValue)
			{
				ConceptLogger.LogPropertyEditing(
					(concept, _, newValue) => concept.Name = newValue,
					WrapperConcept, StringResources.Name, oldValue, newValue);
			}
		}
	}

	public @string Code
	{
		get => WrapperConcept.Code;
		// Follows the same pattern as Name: equal values are skipped, and a real change is applied
		// through the lambda given to LogPropertyEditing together with the Code label and both
		// values.
		set
		{
			var oldValue = Code;
			var newValue = value;
			if (oldValue != newValue)
			{
				ConceptLogger.LogPropertyEditing(
					(concept, _, newValue) => concept.Code = newValue,
					WrapperConcept, StringResources.Code, oldValue, newValue);
			}
		}
	}

	[GenerationOptions(GenerationOptions.IsRtf)]
	public @string Description
	{
		get => WrapperConcept.Description;
		// Uses the logger variant named WithoutValues and then also assigns the value directly to
		// the wrapped concept; an unchanged value skips both steps.
		set
		{
			var oldValue = Description;
			var newValue = value;
			if (oldValue != newValue)
			{
				ConceptLogger.LogPropertyEditingWithoutValues(
					(concept, _, newValue) => concept.Description = newValue,
					WrapperConcept, StringResources.Description, oldValue, newValue);
				WrapperConcept.Description = value;
			}
		}
	}

	#endregion Properties

	#region Methods

	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ArgumentException"></exception>
	public IConceptPropertySource GetConceptPropertySource(@string propDefCode)
	{
		// A null or empty code returns null before the wrapped concept is asked for anything.
		if (string.IsNullOrEmpty(propDefCode))
			return null;
		var wrapperResult = WrapperConcept.GetConceptPropertySource(propDefCode);
		// The generic factory result is cast with "as", so a factory object of another type also
		// gives null.
		return Registry.Factory.Create(wrapperResult) as IConceptPropertySource;
	}

	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ArgumentException"></exception>
	public IPropertySource GetPropertySource(@string propDefCode)
	{
		if (string.IsNullOrEmpty(propDefCode))
			return null;
		var wrapperResult = WrapperConcept.GetPropertySource(propDefCode);
		return Registry.Factory.Create(wrapperResult) as IPropertySource;
	}

	/// <summary>
	/// A null definition returns null. Otherwise the definition's sources are searched for the
	/// first one whose IsLinked is false, so linked sources are never returned here.
	/// </summary>
	public IConceptPropertySource GetConceptPropertySource(IPropertyDefinition propertyDefinition)
	{
		if (propertyDefinition == null)
			return null;
		var wrapperResult = WrapperConcept.GetConceptPropertySources(propertyDefinition.WrapperPropertyDefinition)
			.FirstOrDefault(source => !source.IsLinked);
		// When no unlinked source exists, the result is null instead of a factory call with null.
		return wrapperResult == null ? null : Registry.Factory.CreateConceptPropertySource(wrapperResult);
	}

	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ObjectExistsException"></exception>
	/// <exception cref="ChangePermanentObjectException"></exception>
	public IConcept CreateSubConcept(@string name, @string code = null, @string description = null,
		objectId? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
	{
		// The whole call is skipped and null is returned when no wrapped concept is present.
		if (WrapperConcept == null)
			return null;
		var wrapperResult = ConceptLogger.LogCreating(() =>
		{
			// Extensions.HasId chooses between the overload that takes an explicit id and the one
			// that lets the wrapped concept assign it. Setting the description inside the logged
			// lambda makes it part of the same logged creation, and a null description leaves the
			// new concept's description untouched.
			var wrapperResult = Extensions.HasId(id) ?
				WrapperConcept.CreateSubConcept(id.Value, name, code) : WrapperConcept.CreateSubConcept(name, code);
			if (description != null)
				wrapperResult.Description = description;
			return wrapperResult;
		});
		// The new lower-level sub-concept is wrapped as an API concept by the factory.
		return Registry.Factory.CreateConcept(wrapperResult);
	}

	/// <exception cref="ApplicationException"></exception>
	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ValidationException"></exception>
	public IReadOnlyList<Interfaces.IStatisticItem> Statistic => ((CustomStatistic)WrapperConceptStatisticExtensions
		.GetStatistic(WrapperConcept, StatisticOptions.Enumerate, Registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator, Registry.PropertiesModelRegistry.CommonModelRegistry))
		.Items.Select(item => Registry.Factory.CreateStatisticItem(item)).ToList();

	/// <summary>
	/// Both arguments are dereferenced directly to reach their wrapped counterparts, so neither may
	/// be null.
	/// </summary>
	public bool CanCreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd)
	{
		return WrapperConcept.CanCreatePropertySource(
			linkDefinitionEnd.WrapperLinkDefinitionEnd, definition.WrapperPropertyDefinition);
	}

	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ObjectExistsException"></exception>
	/// <exception cref="ChangePermanentObjectException"></exception>
	public IPropertySource CreatePropertySource(IPropertyDefinition definition,
		objectId? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
	{
		// WrapperContract is the wrapped concept viewed as a contract. A missing or virtual
		// contract makes this throw before anything is logged; otherwise the source is created as
		// Persistent inside LogAddingPropertySource.
		if (WrapperContract == null || WrapperContract.StorageType == CoreObjectStorageType.Virtual)
			throw new Exception();
		var wrapperResult = ConceptLogger.LogAddingPropertySource(
			_ => WrapperContract.CreatePropertySource(definition?.WrapperPropertyDefinition, CoreObjectStorageType.Persistent), WrapperContract);
		return Registry.Factory.CreatePropertySource(wrapperResult);
	}

	public IPropertySource CreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd,
		objectId? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
	{
		// Checks the contract the same way as the definition-only overload. This overload passes
		// the link definition end and the definition to the contract; either argument may be null,
		// and then null is passed on.
		if (WrapperContract == null || WrapperContract.StorageType == CoreObjectStorageType.Virtual)
			throw new Exception();
		var wrapperResult = ConceptLogger.LogAddingPropertySource(_ => 
			WrapperContract.CreatePropertySource(linkDefinitionEnd?.WrapperLinkDefinitionEnd, definition?.WrapperPropertyDefinition, CoreObjectStorageType.Persistent), WrapperContract);
		return Registry.Factory.CreatePropertySource(wrapperResult);
	}

	public IPropertySource CreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd,
		IConceptPropertySource linkedConceptPropertySource, objectId? id = null,
		ObjectStorageType storageType = ObjectStorageType.Persistent)
	{
		// Same contract check and persistent creation, this time from a link definition end and an
		// already linked concept property source.
		if (WrapperContract == null || WrapperContract.StorageType == CoreObjectStorageType.Virtual)
			throw new Exception();
		var wrapperResult = ConceptLogger.LogAddingPropertySource(_ =>
			WrapperContract.CreatePropertySource(linkDefinitionEnd?.WrapperLinkDefinitionEnd, linkedConceptPropertySource?.WrapperConceptPropertySource, CoreObjectStorageType.Persistent), WrapperContract);
		return Registry.Factory.CreatePropertySource(wrapperResult);
	}

	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="InvalidCastException"></exception>
	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="ApplicationException"></exception>
	/// <exception cref="ObjectNotAliveException"></exception>
	public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner =>
		Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperConcept);

	/// <summary>
	/// Delegates to the registry and passes this API object rather than the wrapped concept.
	/// </summary>
	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false)
		where T : class, IPropertyOwner => Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
	
	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IPropertyOwnerScope Except(IPropertyOwnerScope scope) => throw new NotImplementedException();

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope) => throw new NotImplementedException();

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IPropertyOwnerScope Union(IPropertyOwnerScope scope) => throw new NotImplementedException();

	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ApplicationException"></exception>
	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, LinkedWithOptions options) =>
		throw new NotImplementedException();

	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ChangePermanentObjectException"></exception>
	public void Delete() => ConceptLogger.LogDeleting(() => WrapperConcept.Delete(), WrapperConcept);

	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ObjectLockedException"></exception>
	/// <exception cref="ChangePermanentObjectException"></exception>
	public bool DeletePropertySource(IPropertySource propertySource)
	{
		// The result is captured by the lambda below and stays false unless the logger actually
		// runs that lambda.
		var result = false;
		ConceptLogger.LogRemovingPropertySource(source =>
		{
			// A virtual concept raises ChangePermanentObjectException inside the logged action, so
			// the logger sees the failure.
			if (WrapperConcept.StorageType == CoreObjectStorageType.Virtual)
				throw new ChangePermanentObjectException();
			result = WrapperConcept.DeletePropertySource(source);
		}, WrapperConcept, propertySource?.WrapperPropertySource);
		return result;
	}

	/// <exception cref="ObjectLockedException"></exception>
	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ChangePermanentObjectException"></exception>
	public void DeleteWithSubConcepts() =>
		ConceptLogger.LogDeletingWithSubConcepts(() => WrapperConcept.DeleteWithSubConcepts(), WrapperConcept);

	#endregion Methods

	#region LinkedCollections

	/// <summary>
	/// Each field caches the wrapping member for one collection. It is created on the first read of
	/// its property through ??= and reused afterwards, so repeated reads return the same member's
	/// Collection.
	/// </summary>
	private ICollectionWrappingMember<IPropertySource> _allPropertySourcesMember;
	private ICollectionWrappingMember<IContractPropertySource> _contractPropertySourcesMember;
	private ICollectionWrappingMember<IPropertySource> _propertySourcesMember;
	private ICollectionWrappingMember<IConceptAppointer> _appointersMember;
	private ICollectionWrappingMember<ILinkDefinitionEnd> _linkDefinitionEndsMember;
	private ICollectionWrappingMember<IConcept> _subConceptsMember;
	private ICollectionWrappingMember<IConceptPropertySource> _conceptPropertySourcesMember;
	private ICollectionWrappingMember<IConcept> _allSuperConceptsMember;
	private ICollectionWrappingMember<IConcept> _allSubConceptsMember;

	/// <summary>
	/// The member is built from the wrapped concept's collection, this owner and the property name
	/// taken from nameof.
	/// </summary>
	public IModelCollection<IPropertySource> AllPropertySources => (_allPropertySourcesMember ??=
		Registry.Factory.CreateCollectionMember(WrapperConcept.AllPropertySources, this, nameof(AllPropertySources))).Collection;

	public IModelCollection<IContractPropertySource> ContractPropertySources => (_contractPropertySourcesMember ??= Registry.Factory.CreateCollectionMember(WrapperConcept.ContractPropertySources, this, nameof(ContractPropertySources))).Collection;

	public IModelCollection<IPropertySource> PropertySources => (_propertySourcesMember ??=
		Registry.Factory.CreateCollectionMember(WrapperConcept.PropertySources, this, nameof(PropertySources))).Collection;

	public IModelCollection<IConceptAppointer> Appointers => (_appointersMember ??=
		Registry.Factory.CreateCollectionMember(WrapperConcept.Appointers, this, nameof(Appointers))).Collection;

	public IModelCollection<ILinkDefinitionEnd> LinkDefinitionEnds => (_linkDefinitionEndsMember ??= Registry.Factory.CreateCollectionMember(WrapperConcept.LinkDefinitionEnds, this, nameof(LinkDefinitionEnds))).Collection;

	/// <summary>
	/// Unlike the collections, the super-concept is looked up and wrapped on every read, and the
	/// "as" cast yields null when the factory returns another type.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	public IConcept SuperConcept => Registry.Factory.Create(WrapperConcept.SuperConcept) as IConcept;

	public IModelCollection<IConcept> SubConcepts => (_subConceptsMember ??=
		Registry.Factory.CreateCollectionMember(WrapperConcept.SubConcepts, this, nameof(SubConcepts))).Collection;

	public IModelCollection<IConceptPropertySource> ConceptPropertySources => (_conceptPropertySourcesMember ??=
		Registry.Factory.CreateCollectionMember(WrapperConcept.ConceptPropertySources, this, nameof(ConceptPropertySources))).Collection;

	public string AbsoluteCode => WrapperConcept.AbsoluteCode;

	/// <summary>
	/// Like the other collection properties, this creates its member on the first read and then
	/// reuses it.
	/// </summary>
	public IModelCollection<IConcept> AllSuperConcepts => (_allSuperConceptsMember ??=
		Registry.Factory.CreateCollectionMember(WrapperConcept.AllSuperConcepts, this, nameof(AllSuperConcepts))).Collection;

	public IModelCollection<IConcept> AllSubConcepts => (_allSubConceptsMember ??=
		Registry.Factory.CreateCollectionMember(WrapperConcept.AllSubConcepts, this, nameof(AllSubConcepts))).Collection;

	#endregion LinkedCollections

	#region PublicWrapperProperties

	public Guid Id => WrapperConcept.Id;

	#endregion PublicWrapperProperties

	#region WrapperInterfaceRealization

	/// <summary>
	/// These interface views all return the same wrapped concept, each under a different
	/// lower-level interface.
	/// </summary>
	public Properties.Extensions.Model.Contracts.IContract WrapperContract => WrapperConcept;

	public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperConcept;

	public Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperConcept;

	public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperConcept;

	public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperConcept;

	public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperConcept;

	public Properties.Extensions.Model.Scopes.ILinkScope WrapperLinkScope => WrapperConcept;

	public Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperConcept;

	public IDeleteable WrapperDeleteableApiObject => WrapperConcept;

	#endregion WrapperInterfaceRealization

	#region UnobviousMemberMethods

	/// <summary>
	/// A null owner is passed on as null to the wrapped Contains.
	/// </summary>
	public bool Contains(IPropertyOwner propertyOwner) => WrapperConcept.Contains(propertyOwner?.WrapperPropertyOwner);
	
	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="ObjectNotAliveException"></exception>
	public bool CanCreatePropertySource(IPropertyDefinition definition) =>
		WrapperConcept.CanCreatePropertySource(definition?.WrapperPropertyDefinition);

	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="ObjectNotAliveException"></exception>
	public bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd,
		IConceptPropertySource linkedConceptPropertySource) =>
		WrapperConcept.CanCreatePropertySource(linkDefinitionEnd?.WrapperLinkDefinitionEnd,
			linkedConceptPropertySource?.WrapperConceptPropertySource);

	/// <exception cref="ObjectNotAliveException"></exception>
	public IConceptPropertySource GetConceptPropertySource(IPropertySource propertySource) =>
		Registry.Factory.Create(WrapperConcept.GetConceptPropertySource(propertySource?.WrapperPropertySource)) as
			IConceptPropertySource;

	/// <exception cref="ObjectNotAliveException"></exception>
	public IContractRealization GetContractRealization(IPropertyOwner propertyOwner) =>
		Registry.Factory.Create(WrapperConcept.GetContractRealization(propertyOwner?.WrapperPropertyOwner)) as
			IContractRealization;

	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ApplicationException"></exception>
	public bool IsKindOf(IConcept otherConcept) => WrapperConcept.IsKindOf(otherConcept?.WrapperConcept);

	/// <exception cref="ObjectNotAliveException"></exception>
	/// <exception cref="ArgumentException"></exception>
	public IAppointedConcept GetAppointedConcept(IGroup group) =>
		Registry.Factory.Create(WrapperConcept.GetAppointedConcept(group?.WrapperGroup)) as IAppointedConcept;

	/// <exception cref="ObjectNotAliveException"></exception>
	public IContractPropertySource GetContractPropertySource(IPropertySource propertySource) =>
		Registry.Factory.Create(WrapperConcept.GetContractPropertySource(propertySource?.WrapperPropertySource)) as
			IContractPropertySource;

	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="InvalidCastException"></exception>
	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="ApplicationException"></exception>
	/// <exception cref="ObjectNotAliveException"></exception>
	public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner =>
		Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperConcept);

	#endregion UnobviousMemberMethods

	#region WrapperMethodRealization

	/// <summary>
	/// Returns false both when no wrapped concept exists and when it reports IsAlive as false.
	/// </summary>
	public override bool WrapperIsAlive() => WrapperConcept?.IsAlive == true;

	/// <summary>
	/// The base class's derived signing runs first, then the wrapped concept's own SignAllDerived
	/// if a wrapped concept is present.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		base.WrapperSignAllDerived();
		WrapperConcept?.SignAllDerived();
	}

	#endregion WrapperMethodRealization
}
