/*
 * Abstract base for enum-with-description property definitions that wraps a lower-level definition
 * object. The constructor stores the wrapper, subscribes to it and may replace the identifier. The
 * many Wrapper properties all return that single object, seen through the interfaces it
 * implements, for code that needs one of those views. Items builds its collection member lazily
 * from the wrapper's item list, and subclasses supply the value lookups in Contains.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
	internal abstract partial class EnumWithDescriptionPropertyDefinition : RowPropertyDefinition, IEnumWithDescriptionPropertyDefinition
	{
		/// <summary>
		/// Null until Items is first read; after that it holds the member that maps wrapper items
		/// to API items.
		/// </summary>
		private ICollectionWrappingMember<IEnumWithDescriptionItem> _itemsMember;
		public EnumWithDescriptionPropertyDefinition(Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyDefinition wrapperEnumWithDescriptionPropertyDefinition, Registries.IFullMdmRegistry registry, Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Helpers.IObjectIdMapper objectIdMapper) : base(wrapperEnumWithDescriptionPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
		{
			WrapperEnumWithDescriptionPropertyDefinition = wrapperEnumWithDescriptionPropertyDefinition;
			MainPropertySubscriber.SubscribeTo(WrapperEnumWithDescriptionPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.High), SubscriptionMode.Standart);
			// Runs after the base constructors, so a matching ObjectType member replaces the
			// identifier they set; otherwise theirs stands.
			if (Enum.TryParse<ObjectType>(nameof(EnumWithDescriptionPropertyDefinition), out var objectType))
				Identifier = new ApiObjectIdentifier(objectType, WrapperEnumWithDescriptionPropertyDefinition.ObjectId);
		}

		public override ObjectStorageType WrapperStorageType => WrapperEnumWithDescriptionPropertyDefinition.StorageType.ToObjectStorageType();

		public override bool WrapperWriteAccess => WrapperEnumWithDescriptionPropertyDefinition.WriteAccess;

		/// <summary>
		/// On first read, ??= asks the factory for a collection member over the wrapper's Items,
		/// owned by this definition and named by nameof(Items), and stores it. Later reads reuse
		/// that same member instead of building a new one.
		/// </summary>
		public IModelCollection<IEnumWithDescriptionItem> Items => (_itemsMember ??= Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem, IEnumWithDescriptionItem>(WrapperEnumWithDescriptionPropertyDefinition.Items, this, nameof(Items))).Collection;

		public Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyDefinition WrapperEnumWithDescriptionPropertyDefinition { get; }

		public Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition WrapperRowPropertyDefinition => WrapperEnumWithDescriptionPropertyDefinition;

		public Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperEnumWithDescriptionPropertyDefinition;

		public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperEnumWithDescriptionPropertyDefinition;

		public Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperEnumWithDescriptionPropertyDefinition;

		public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperEnumWithDescriptionPropertyDefinition;

		public Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperEnumWithDescriptionPropertyDefinition;

		public Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperEnumWithDescriptionPropertyDefinition;

		public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperEnumWithDescriptionPropertyDefinition;

		public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperEnumWithDescriptionPropertyDefinition;

		public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperEnumWithDescriptionPropertyDefinition;

		/// <summary>
		/// Subclasses decide how a value is matched against the items, and this class gives no
		/// default.
		/// </summary>
		public abstract bool Contains(object value);

		/// <summary>
		/// This overload also takes a description into the match, in the way the subclass defines.
		/// </summary>
		public abstract bool Contains(object value, string description);

		public override bool WrapperIsAlive()
		{
			return WrapperEnumWithDescriptionPropertyDefinition?.IsAlive ?? false;
		}

		/// <summary>
		/// Base signing runs before this wrapper's, and this wrapper is the same object the base
		/// was given.
		/// </summary>
		public override void WrapperSignAllDerived()
		{
			base.WrapperSignAllDerived();
			WrapperEnumWithDescriptionPropertyDefinition?.SignAllDerived();
		}
	}
}
