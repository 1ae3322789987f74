using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Helpers.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Provider;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	/// <summary>
	/// Link
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class Link : ApiObject, ILink
	{
		/// <summary>
		/// Both fields are passed by ref to EnsureCollectionMember from the LinkedInstances and
		/// LinkedItems getters. Each getter stores the member it builds in its own field.
		/// </summary>
		private SoftReference<ICollectionWrappingMember<ILinkInstance>> _linkedInstancesMember;
		private SoftReference<ICollectionWrappingMember<ILinkable>> _linkedItemsMember;

		/// <summary>
		/// Creates new instance of <see cref="Link"/>
		/// </summary>
		public Link(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILink wrapperLink, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			// Set before anything else, because the subscription, the identifier and every
			// forwarding member below read WrapperLink.
			WrapperLink = wrapperLink;
			// Registers the engine link with the main property subscriber at Normal priority, so
			// change notifications of the link reach this object.
			MainPropertySubscriber.SubscribeTo(WrapperLink, new SubscriptionInfo(SubscriptionPriority.Normal));
			// Parsing the name of ObjectType.Link yields that same member. If parsing failed,
			// Identifier would keep the value left by the base constructor.
			if (Enum.TryParse(nameof(ObjectType.Link), out ObjectType objectType))
			{
				// The object type is paired with the engine link's ObjectId, so the identifier
				// follows the wrapped link.
				Identifier = new ApiObjectIdentifier(objectType, WrapperLink.ObjectId);
			}
		}

		#region Properties


		/// <summary>
		/// UI representation name.
		/// Value may differ from value for physical <see cref="Name"/> storage if value for physical storage is not applicable to be displayed in UI.
		/// If the value is not defined, a standard default substitution is used.
		/// <br/>For example, value for <see cref="DisplayName"/> for <see cref="IAbleToHaveName"/> may be read from properties collections, since <see cref="IAbleToHaveName.Name"/> is not accessible from the UI.
		/// For example, they may be presented by string of list of values for hyperlink or for keyword.
		/// In other cases <see cref="DisplayName"/> may be equal to <see cref="IAbleToHaveName.Name"/>.
		/// </summary>
		public string DisplayName => WrapperLink.Name;

		/// <summary>
		/// Storage mode
		/// </summary>
		public override ObjectStorageType WrapperStorageType => ((IStoreable)WrapperLink).StorageType.ToObjectStorageType();

		/// <summary>
		/// True if has write access to object
		/// </summary>
		public override bool WrapperWriteAccess => ((IStoreable)WrapperLink).WriteAccess;

		/// <summary/>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILink WrapperLink { get; }

		/// <summary/>
		public ILinkInstance? GetLinkInstance(ILinkable linkable) => Registry.Factory.CreateLinkInstance(linkable.WrapperLinkable.GetLinkInstance(WrapperLink));

		/// <summary>
		/// Link definition end
		/// </summary>
		[MetaMemberType(Attributes.MemberTypes.Role)]
		public ILinkDefinitionEnd? LinkDefinitionEnd => Registry.Factory.Create(WrapperLink.LinkDefinitionEnd) as ILinkDefinitionEnd;

		/// <summary>
		/// Linked items association
		/// </summary>
		public IModelCollection<ILinkable> LinkedItems => Registry.Factory.EnsureCollectionMember(ref _linkedItemsMember, WrapperLink.LinkedItems, this, nameof(LinkedItems)).Collection;

		/// <summary>
		/// Collection of link instances
		/// </summary>
		public IModelCollection<ILinkInstance> LinkedInstances => Registry.Factory.EnsureCollectionMember(ref _linkedInstancesMember, WrapperLink.LinkedInstances, this, nameof(LinkedInstances)).Collection;

		/// <summary>
		/// Source linked item
		/// </summary>
		[MetaMemberType(Attributes.MemberTypes.Role)]
		public ILinkable? SourceLinkedItem => Registry.Factory.Create(WrapperLink.SourceLinkedItem) as ILinkable;

		/// <inheritdoc/>
		public string Name => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName)WrapperLink).Name;

		/// <inheritdoc/>
		public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner => Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperLink);

		/// <inheritdoc/>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner => Registry.GetPropertyOwnerScopeItems<T>(this, simplify);

		/// <summary/>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperLink;

		/// <summary/>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperLink;

		/// <summary/>
		public bool Contains(IPropertyOwner propertyOwner) => WrapperLink.Contains(propertyOwner?.WrapperPropertyOwner);

		/// <summary/>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner => Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperLink);

		#region Methods

		/// <inheritdoc/>
		public override bool WrapperIsAlive() => WrapperLink?.IsAlive ?? false;

		/// <inheritdoc/>
		public override void WrapperSignAllDerived()
		{
			// The base derived state is signed before the engine link's.
			base.WrapperSignAllDerived();
			// The null-conditional call skips the engine link when WrapperLink is null instead of
			// throwing, just as WrapperIsAlive reports false in that case.
			WrapperLink?.SignAllDerived();
		}
		#endregion Methods
		#endregion Properties
	}
}
