/*
 * Exposes one entry of a property owner scope through the FullMdm API by wrapping an item from the
 * properties-extension model. The owner and the property collection are not stored in this class.
 * Each read of those properties goes back to the registry, which wraps the current value from the
 * wrapped item.
 */
using System.Runtime.CompilerServices;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Runtimemodel;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class PropertyOwnerScopeItem : ApiObject, IPropertyOwnerScopeItem
	{
		public override bool WrapperWriteAccess
		{
			// Write access comes from the wrapped item, not from any local state.
			get => WrapperPropertyOwnerScopeItem.WriteAccess;
		}
		[MetaMemberType(MemberTypes.Role)]
		public IPropertyOwner PropertyOwner
		{
			// The as cast yields null if the factory result is not an IPropertyOwner.
			get => Registry.Factory.Create(WrapperPropertyOwnerScopeItem.PropertyOwner) as IPropertyOwner;
		}
		public IModelCollection<IProperty> Properties
		{
			get
			{
				// The registry builds a member that wraps the wrapped item's property collection
				// and converts its element type. This item is the owner and "Properties" is the
				// member name. Only the member's Collection is returned.
				var wrappedCollection = ((IBaseCollectionWrappingMember<IProperty>)Registry.CreateCollectionWrappingMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty, IProperty>(WrapperPropertyOwnerScopeItem.Properties, this, "Properties")).Collection; 
				return wrappedCollection; 
			}
		}
		
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScopeItem WrapperPropertyOwnerScopeItem { get; }
		
		public PropertyOwnerScopeItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScopeItem wrapperPropertyOwnerScopeItem, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
		: base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperPropertyOwnerScopeItem = wrapperPropertyOwnerScopeItem;
			// Identifier is set only if ObjectType has a member with exactly this name.
			if (Enum.TryParse<Enums.ObjectType>("PropertyOwnerScopeItem", out var apiType))
			{
				Identifier = new ApiObjectIdentifier(apiType, WrapperPropertyOwnerScopeItem.ObjectId);
			}
		}
	}
}
