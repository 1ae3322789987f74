/*
 * Adapts a wrapper-level link definitions catalogue into the API object ILinkDefCatalog, built on
 * BaseCatalog. The constructor hands the wrapper to the base, keeps it under its own typed
 * property, subscribes to it and assigns an identifier, and every later member reads from or
 * delegates to that stored wrapper. CreateLinkDefGroup makes a catalogue node on the wrapper and
 * turns it into an API group through the registry factory. LinkDefGroups exposes the wrapper's
 * groups as a model collection held in a soft-referenced member. Several properties return this
 * one wrapper typed as different wrapper interfaces.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using WrapperLinkDefCatalog = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefCatalog;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	/// <summary>
	/// Link definitions catalogue
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class LinkDefCatalog : BaseCatalog, ILinkDefCatalog
	{
		/// <summary>
		/// Cache slot for the member behind LinkDefGroups. It is passed by ref to
		/// EnsureCollectionMember, which can fill or reuse it before the member's Collection is
		/// returned.
		/// </summary>
		private SoftReference<ICollectionWrappingMember<ILinkDefGroup>> _linkDefGroupsMember;

		/// <summary>
		///  Creates new instance of <see cref="LinkDefCatalog"/>
		/// </summary>
		public LinkDefCatalog(WrapperLinkDefCatalog wrapperLinkDefCatalog, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperLinkDefCatalog, registry, subscriptionsManager, objectIdMapper)
		{
			WrapperLinkDefCatalog = wrapperLinkDefCatalog;
			// Must follow the assignment above, because it reads WrapperLinkDefCatalog, which is
			// still null until then.
			MainPropertySubscriber.SubscribeTo(WrapperLinkDefCatalog, new SubscriptionInfo(SubscriptionPriority.Normal));
			// Parsing the enum member's own name gives ObjectType.LinkDefCatalog, so the
			// identifier pairs that type with the wrapper's ObjectId.
			if (Enum.TryParse(nameof(ObjectType.LinkDefCatalog), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperLinkDefCatalog.ObjectId);
			}
		}

		#region Properties

		/// <summary>
		/// Storage mode
		/// </summary>
		public override ObjectStorageType WrapperStorageType => ((IStoreable)WrapperLinkDefCatalog).StorageType.ToObjectStorageType();

		/// <summary>
		/// True if has write access to object
		/// </summary>
		public override bool WrapperWriteAccess => ((IStoreable)WrapperLinkDefCatalog).WriteAccess;

		/// <summary/>
		public WrapperLinkDefCatalog WrapperLinkDefCatalog { get; }

		/// <summary>
		/// Creates link definition group
		/// </summary>
		public ILinkDefGroup CreateLinkDefGroup(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
		{
			// HasId picks the overload: with an id, the node is created from id.Value and the
			// name, otherwise from the name alone. The creation runs inside the lambda given to
			// LinkDefGroupLogger.LogCreating, whose result is the new wrapper node.
			var wrapperLinkDefGroup = Registry.EventLoggersSource.LinkDefGroupLogger.LogCreating(() => id.HasId() ? WrapperLinkDefCatalog.CreateLinkDefinitionCatalogNode(id.Value, name) : WrapperLinkDefCatalog.CreateLinkDefinitionCatalogNode(name));
			return Registry.Factory.CreateLinkDefGroup(wrapperLinkDefGroup);
		}

		/// <summary>
		/// Collection of link definitions groups
		/// </summary>
		public IModelCollection<ILinkDefGroup> LinkDefGroups => Registry.Factory.EnsureCollectionMember(ref _linkDefGroupsMember, WrapperLinkDefCatalog.LinkDefGroups, this, nameof(LinkDefGroups)).Collection;

		#endregion Properties

		#region IBaseCatalog

		/// <inheritdoc/>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog => WrapperLinkDefCatalog;

		/// <summary/>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperLinkDefCatalog;

		/// <summary/>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperLinkDefCatalog;

		#endregion IBaseCatalog

		/// <summary/>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefGroupOwner WrapperLinkDefGroupOwner => WrapperLinkDefCatalog;

		/// <summary/>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperLinkDefCatalog;

		/// <inheritdoc/>
		public override bool WrapperIsAlive() => WrapperLinkDefCatalog?.IsAlive ?? false;

		/// <inheritdoc/>
		public override void WrapperSignAllDerived()
		{
			// The base objects are signed first, then the wrapper. The null-conditional call skips
			// the wrapper when it is null.
			base.WrapperSignAllDerived();
			WrapperLinkDefCatalog?.SignAllDerived();
		}
	}
}
