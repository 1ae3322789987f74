/*
 * Represents a business-process lane from the tickets wrapper model as a FullMdm API object.
 * Related objects are turned into FullMdm objects through Registry.Factory: the definition and
 * user on each read, the two collections through members created on first read and then kept in
 * fields. Both writes, setting User and adding an available user, call
 * Registry.CheckAdminAndImportAllowed before changing the wrapped lane.
 */
using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

#region Generated "Don't Touch"

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class Lane : ApiObject, ILane
{
	#region .ctor

	public Lane(
		Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ILane wrapperLane,
		IFullMdmRegistry registry,
		ISubscriptionsManager subscriptionsManager,
		IObjectIdMapper objectIdMapper)
		: base(subscriptionsManager, objectIdMapper, registry)
	{
		#region Entity Infrastructure

		WrapperLane = wrapperLane;

		MainPropertySubscriber.SubscribeTo(WrapperLane);

		if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("Lane", out var objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, WrapperLane.ObjectId);
		}

		#endregion Entity Infrastructure
	}

	#endregion .ctor

	#region ILane

	#region Children

	#region BusinessProcessItems

	/// <summary>
	/// Null until BusinessProcessItems is first read; after that the same member, and so the same
	/// collection object, is returned each time.
	/// </summary>
	private ICollectionWrappingMember<IBusinessProcessItem> _businessProcessItemsMember;

	#endregion BusinessProcessItems

	#region AvailableUsers

	private ICollectionWrappingMember<IUser> _availableUsersMember;

	#endregion AvailableUsers

	#endregion Children

	#region Properties

	#region Definition

	/// <summary>
	/// Calls the factory on every read; whether repeated reads return the same instance depends on
	/// the factory.
	/// </summary>
	public ILaneDefinition Definition => Registry.Factory.CreateLaneDefinition(WrapperLane.Definition);

	#endregion Definition

	#region BusinessProcessItems

	/// <summary>
	/// The factory receives the wrapped collection, this lane and the property name
	/// BusinessProcessItems.
	/// </summary>
	public IModelCollection<IBusinessProcessItem> BusinessProcessItems =>
		(_businessProcessItemsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessItem, IBusinessProcessItem>(WrapperLane.BusinessProcessItems, this, nameof(BusinessProcessItems))).Collection;

	#endregion BusinessProcessItems

	#region User

	public IUser User
	{
		get
		{
			return Registry.Factory.CreateUser(WrapperLane.User);
		}
		set
		{
			// The check runs before the write, so if it throws, the wrapped lane keeps its old
			// user; a null value then throws NullReferenceException at value.WrapperUser.
			Registry.CheckAdminAndImportAllowed();
			WrapperLane.User = value.WrapperUser;
		}
	}

	#endregion User

	#region AvailableUsers

	/// <summary>
	/// Same lazy pattern as BusinessProcessItems, mapping Security wrapper users to IUser.
	/// </summary>
	public IModelCollection<IUser> AvailableUsers =>
		(_availableUsersMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser, IUser>(WrapperLane.AvailableUsers, this, nameof(AvailableUsers))).Collection;

	#endregion AvailableUsers

	#endregion Properties

	#region Infrastructure

	public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ILane WrapperLane { get; }

	#endregion Infrastructure

	#region Methods

	#region AddAvailableUser

	public void AddAvailableUser(IUser user)
	{
		// Same order as the User setter: permission check first, then the wrapped lane; a null
		// user fails at user.WrapperUser.
		Registry.CheckAdminAndImportAllowed();
		WrapperLane.AddAvailableUser(user.WrapperUser);
	}

	#endregion AddAvailableUser

	#endregion Methods

	#endregion ILane
}
#endregion

#region User_code_V24

// Здесь вы можете дополнить класс своим кодом, включая реализацию своих собственных интерфейсов.
// Вы можете полностью удалить этот комментарий.
// У ВАС НЕ ДОЛЖНО БЫТЬ КОММЕНТАРИЕВ ДЛЯ ГЕНЕРАЦИИ В ФАЙЛЕ С "USER_CODE"

#endregion
