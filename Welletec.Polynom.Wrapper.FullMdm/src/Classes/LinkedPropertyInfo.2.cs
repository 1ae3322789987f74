/*
 * Adapts a wrapped linked-property info from the formulas model to the FullMdm ILinkedPropertyInfo
 * API, exposing its link definition end and linkable item as API objects built by
 * Registry.Factory.Create. Only LinkableItem can be set, and the setter writes straight through to
 * the wrapped object.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using WrapperFormulas = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using WrapperMeasurements = Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using WrapperProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using WrapperPropertyValues = Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	using WrapperBaseGroups = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.BaseGroups;

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class LinkedPropertyInfo : ApiObject, ILinkedPropertyInfo
	{		

		/// <summary>
		/// The wrapped object is stored before subscribing and before its ObjectId is used for the
		/// identifier, which is set only when ObjectType has a member named after this class.
		/// </summary>
		public LinkedPropertyInfo(WrapperFormulas.ILinkedPropertyInfo wrapperLinkedPropertyInfo, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
			: base(subscriptionsManager, objectIdMapper, registry)
		{			
			WrapperLinkedPropertyInfo = wrapperLinkedPropertyInfo;
			MainPropertySubscriber.SubscribeTo(WrapperLinkedPropertyInfo);
			if (Enum.TryParse(nameof(LinkedPropertyInfo), out Enums.ObjectType objType))
			{
				this.Identifier = new ApiObjectIdentifier(objType, WrapperLinkedPropertyInfo.ObjectId);
			}
		}

		public override bool WrapperWriteAccess => WrapperLinkedPropertyInfo.WriteAccess;

		[MetaMemberType(MemberTypes.Role)]
		public ILinkDefinitionEnd LinkDefinitionEnd
		{
			get
			{
				return Registry.Factory.Create(WrapperLinkedPropertyInfo.LinkDefinitionEnd) as ILinkDefinitionEnd;
			}
		}

		[MetaMemberType(MemberTypes.Role)]
		public ILinkable LinkableItem
		{
			get
			{
				return Registry.Factory.Create(WrapperLinkedPropertyInfo.LinkableItem) as ILinkable;
			}
			set
			{
				// Null clears the wrapped item; otherwise the API object's WrapperLinkable is
				// stored, so the getter rewraps it through the factory on the next read.
				WrapperLinkedPropertyInfo.LinkableItem = value != null ? value.WrapperLinkable : null;
			}
		}

		public WrapperFormulas.ILinkedPropertyInfo WrapperLinkedPropertyInfo { get; }
	}
}
