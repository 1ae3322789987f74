using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using System.Linq;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
using Interfaces = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
/// <summary>
/// Источник данных.
/// Класс, представляющий эталонный источник данных.
/// </summary>
/// <remarks>
/// Эталонный источник данных - базис классификации, задающий множество ссылочных объектов, через которые устанавливается связь между классифицируемыми объектами и объектами системной классификации.
/// Источник данных представляет собой корневой каталог, который одновременно является ее ссылочным объектом и задает шаблон катало-гизации заимствованного классификатора.
/// На данном этапе работы системы входными источниками данных могут быть только:
/// 1) внешние системы – источники данных, возникшие в результате автоматического переноса в базу данных MDM-системы модели данных до-полнительной классификации,
/// 2 )управляемые словари – источники данных, предназначенные для клас-сификации по нескольким системным классификаторам, которые формируются вручную по средствам функций операционной классификации будучи реализованными в системной классификации Polynom.
/// </remarks>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class Reference : ApiObject, IReference
{
	/// <summary>
	/// Обертываемый источник данных.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference WrapperReference { get; }
	/// <summary>
	/// Определяет журнал регистрации источников данных.
	/// </summary>
	private ReferenceLogger ReferenceLogger => Registry.EventLoggersSource.ReferenceLogger;

	#region Scope members
	/// <summary>
	/// Реализация CollectionMember для Entries.
	/// </summary>
	private SoftReference<ICollectionWrappingMember<IReferenceEntry>>? _entriesMember;
	#endregion

	/// <inheritdoc />
	public IEnumerable<T> GetEnumerable<T>()
		where T : class, IPropertyOwner
	{
		// The scope registry is queried with the wrapped reference, not with this wrapper.
		return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperReference);
	}

	/// <inheritdoc />
	public IModelCollection<T> ToCollection<T>()
		where T : class, IPropertyOwner
	{
		return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperReference);
	}

	/// <inheritdoc />
	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false)
		where T : class, IPropertyOwner
	{
		return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
	}

	#region Entry members
	/// <inheritdoc />
	public void AddEntry(IReferenceEntry entry)
	{
		// A null entry throws NullReferenceException here, before the wrapped reference is
		// touched.
		WrapperReference.EnsureRoleEntry(entry.WrapperReferenceEntry);
	}

	/// <inheritdoc />
	public void RemoveEntry(IReferenceEntry entry)
	{
		WrapperReference.DeleteReferenceEntry(entry.WrapperReferenceEntry);
	}
	#endregion

	#region CreateObject operations
	/// <inheritdoc />
	public ICatalog CreateCatalog(string name,
						int? iconCode = null,
						bool? isEntry = null,
						Guid? id = null,
						ObjectStorageType storageType = ObjectStorageType.Persistent)
	{
		// The creation runs inside the catalog logger, so it is recorded against this reference.
		// id.Value is read only when HasId accepts the id; otherwise a fresh Guid is used.
		var wrapperCatalog = Registry.EventLoggersSource.CatalogLogger.LogCreating(() => WrapperReference.CreateCatalog(id.HasId() ? id.Value : Guid.NewGuid(), name), WrapperReference);

		// Icon and entry flag are set after the logged creation, and only when supplied; null
		// keeps whatever the new catalog got on creation.
		if (iconCode is not null)
			wrapperCatalog.IconCode = (int)iconCode;
		if (isEntry is not null)
			wrapperCatalog.IsEntry = (bool)isEntry;

		return Registry.Factory.CreateCatalog(wrapperCatalog);
	}
	#endregion

	/// <inheritdoc />
	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IReference Copy(string nameOfTheCopy, ClassificationCopyingOptions options)
	{
		// The lambda ignores its parameter and copies WrapperReference itself; the options are
		// converted to the wrapped model's form first.
		var wrapperReference = ReferenceLogger.LogCopying(reference => WrapperReference.Copy(nameOfTheCopy, options.FromClassificationCopyingOptions()), WrapperReference);
		return Registry.Factory.CreateReference(wrapperReference);
	}

	/// <inheritdoc />
	public void Delete()
	{
		// Deletion goes through the logger so the deletion is recorded with the reference.
		ReferenceLogger.LogDeleting(() => WrapperReference.Delete(), WrapperReference);
	}

	/// <inheritdoc />
	public string Name
	{
		get => WrapperReference.Name;
		set
		{
			// The old value is read through the getter, so it is the wrapped object's current
			// name.
			var old = Name;
			var @new = value;

			// Equal values skip the logger, so an unchanged name writes nothing and logs nothing.
			// String comparison here is by value and case-sensitive.
			if (old != @new)
			{
				ReferenceLogger.LogPropertyEditing(
					(reference, oldValue, newValue) =>
					{
						// The only write happens inside this callback, so every rename goes
						// through the event log.
						reference.Name = newValue;
					},
					WrapperReference,
					StringResources.Name,
					old,
					@new);
			}
		}
	}
	/// <inheritdoc />
	public int IconCode
	{
		get => WrapperReference.IconCode;
		set
		{
			var old = IconCode;
			var @new = value;

			// Same rule as Name: an unchanged icon code is neither written nor logged.
			if (old != @new)
			{
				ReferenceLogger.LogPropertyEditing(
					(reference, oldValue, newValue) =>
					{
						reference.IconCode = newValue;
					},
					WrapperReference,
					StringResources.IconCode,
					old,
					@new);
			}
		}
	}
	/// <inheritdoc />
	[GenerationOptions(GenerationOptions.IsRtf)]
	public string Description
	{
		get => WrapperReference.Description;
		set
		{
			var old = Description;
			var @new = value;

			if (old != @new)
			{
				// Description is RTF and is logged through the variant without values, unlike Name
				// and IconCode.
				ReferenceLogger.LogPropertyEditingWithoutValues(
					(reference, oldValue, newValue) =>
					{
						reference.Description = newValue;
					},
					WrapperReference,
					StringResources.Description,
					old,
					@new);
			}
		}
	}

	public Reference(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference wrapperReference,
					IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager,
					IObjectIdMapper objectIdMapper)
	: base(subscriptionsManager, objectIdMapper, registry)
	{
		WrapperReference = wrapperReference;
		// NotUnique mode lets several wrappers subscribe to the same wrapped reference.
		MainPropertySubscriber.SubscribeTo(WrapperReference, subscriptionInfo: new SubscriptionInfo(SubscriptionPriority.Normal), mode: SubscriptionMode.NotUnique);
		// If ObjectType has no member named Reference, Identifier stays unset and no exception is
		// thrown.
		if (Enum.TryParse<ObjectType>("Reference", out var type))
		{
			Identifier = new ApiObjectIdentifier(type, WrapperReference.ObjectId);
		}
	}

	public IModelCollection<IReferenceEntry> Entries
	{
		get
		{
			// The field goes by ref so the factory can store the member it builds there; later
			// reads go through the same field.
			var member = Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReferenceEntry, IReferenceEntry>(ref _entriesMember, WrapperReference.Entries, this);
			return member.Collection;
		}
	}


	/// <summary>
	/// Каталог, в котором хранятся файлы каталога документов, связанные с данным источником данных.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	public IDocumentCatalog DocumentCatalog
	{
		// The as cast yields null instead of throwing when the factory returns another type.
		get => Registry.Factory.Create(WrapperReference.DocumentCatalog) as IDocumentCatalog;
	}

	/// <summary>
	/// Безопасности источника данных.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	public IReferenceSecurity Security
	{
		get => Registry.Factory.Create(WrapperReference.Security) as IReferenceSecurity;
	}

	/// <summary>
	/// Каталог точек зрения, которые связанны с текущим источником данных.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	public IViewpointCatalog ViewpointCatalog
	{
		get => Registry.Factory.Create(WrapperReference.ViewpointCatalog) as IViewpointCatalog;
	}

	/// <summary>
	/// Каталоги, которые классифицируются данным источником данных.
	/// </summary>
	public IModelCollection<ICatalog> Catalogs
	{
		get
		{
			var member = Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog, ICatalog>(ref _catalogsMember, WrapperReference.Catalogs, this);
			return member.Collection;
		}
	}

	/// <summary>
	/// Идентификатор.
	/// </summary>
	public Guid Id => WrapperReference.Id;

	/// <summary>
	/// Обертываемый объект.
	/// </summary>
	public IDeleteable WrapperDeleteableApiObject => WrapperReference;

	/// <summary>
	/// Обертываемый объект.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperReference;

	/// <summary>
	/// Реализация CollectionMember для Catalogs.
	/// </summary>
	private SoftReference<ICollectionWrappingMember<ICatalog>>? _catalogsMember;

	/// <summary>
	/// Обертываемый объект.
	/// </summary>
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperReference;

	/// <summary>
	/// Обертываемый объект.
	/// </summary>
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperReference;

	/// <summary>
	/// Обертываемый объект.
	/// </summary>
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperReference;

	/// <summary>
	/// Обертываемый объект.
	/// </summary>
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon WrapperAbleToHaveIcon => WrapperReference;

	/// <summary>
	/// Обертываемый объект.
	/// </summary>
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperReference;

	/// <summary>
	/// Обертываемый объект.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IStructureItem WrapperStructureItem => WrapperReference;

	/// <summary>
	/// Способ хранения объекта.
	/// </summary>
	public override ObjectStorageType WrapperStorageType => WrapperReference.StorageType.ToObjectStorageType();

	/// <summary>
	/// Признак доступа на запись.
	/// </summary>
	public override bool WrapperWriteAccess => WrapperReference.WriteAccess;

	/// <inheritdoc />
	public bool Contains(IPropertyOwner propertyOwner) => WrapperReference.Contains(propertyOwner?.WrapperPropertyOwner);


	/// <inheritdoc />
	public string GetDefaultLocation() => WrapperReference.GetDefaultLocation();

	/// <inheritdoc />
	public override bool WrapperIsAlive() => WrapperReference?.IsAlive ?? false;

	/// <inheritdoc />
	public override void WrapperSignAllDerived()
	{
		// The base part is signed first, then the wrapped reference; a null wrapped reference is
		// skipped.
		base.WrapperSignAllDerived();
		WrapperReference?.SignAllDerived();
	}
}
}
