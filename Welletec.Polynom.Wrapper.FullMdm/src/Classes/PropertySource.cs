/*
 * Wraps a property source from the properties-extension model for the FullMdm API. Reads are
 * forwarded to the wrapped source. Object-valued results go through Registry.Factory.Create with
 * an as cast, so they are null when the factory result has another type. Changes do not go through
 * the source itself: each Update overload asks the wrapped owning contract to update this source,
 * passing unwrapped arguments. The constructor subscribes the main property subscriber before
 * assigning the identifier, and the alive and sign-derived overrides forward to the wrapped source
 * while tolerating its absence.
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
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class PropertySource : ApiObject, IPropertySource
	{
		/// <summary>
		/// Storage type is converted from the wrapped source's own storage enum by the
		/// ToObjectStorageType extension.
		/// </summary>
		public override Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType WrapperStorageType { get => WrapperPropertySource.StorageType.ToObjectStorageType(); }
		public override bool WrapperWriteAccess
		{
			get => WrapperPropertySource.WriteAccess;
		}
		public void Update(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource)
		{
			// Takes a link end plus a linked concept property source. Both arguments are
			// unwrapped, so neither may be null.
			WrapperPropertySource.OwnerContract.UpdatePropertySource(WrapperPropertySource, linkDefinitionEnd.WrapperLinkDefinitionEnd, linkedConceptPropertySource.WrapperConceptPropertySource);
		}
		public void Update(ILinkDefinitionEnd linkDefinitionEnd, IPropertyDefinition propertyDefinition)
		{
			// Takes a link end plus a property definition and makes the same contract call.
			WrapperPropertySource.OwnerContract.UpdatePropertySource(WrapperPropertySource, linkDefinitionEnd.WrapperLinkDefinitionEnd, propertyDefinition.WrapperPropertyDefinition);
		}
		public void Update(IPropertyDefinition propertyDefinition)
		{
			// Takes only a definition, with no link end.
			WrapperPropertySource.OwnerContract.UpdatePropertySource(WrapperPropertySource, propertyDefinition.WrapperPropertyDefinition);
		}
		[MetaMemberType(MemberTypes.Role)]
		public IPropertyDefinition Definition { get => Registry.Factory.Create(WrapperPropertySource.Definition) as IPropertyDefinition; }
		[MetaMemberType(MemberTypes.Role)]
		public IContract OwnerContract { get => Registry.Factory.Create(WrapperPropertySource.OwnerContract) as IContract; }
		[MetaMemberType(MemberTypes.Role)]
		public ILinkDefinitionEnd LinkDefinitionEnd { get => Registry.Factory.Create(WrapperPropertySource.LinkDefinitionEnd) as ILinkDefinitionEnd; }
		[MetaMemberType(MemberTypes.Role)]
		public IConceptPropertySource LinkedConceptPropertySource { get => Registry.Factory.Create(WrapperPropertySource.LinkedConceptPropertySource) as IConceptPropertySource; }
		public string AbsoluteCode { get => WrapperPropertySource.AbsoluteCode; }
		public bool IsLinked { get => WrapperPropertySource.IsLinked; }
		public System.Guid Id { get => WrapperPropertySource.Id; }
		
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IPropertySource WrapperPropertySource { get; }

		/// <summary>
		/// The same wrapped source, exposed as an IAbsoluteCodeableApiObject; no separate object is
		/// held.
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject
		{
			get { return WrapperPropertySource; }
		}

		public PropertySource(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IPropertySource wrapperPropertySource, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
		: base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperPropertySource = wrapperPropertySource;
			// Subscribes with Wrapper priority as soon as the wrapped source is stored, so the
			// subscription exists even when the identifier is left unassigned below.
			MainPropertySubscriber.SubscribeTo(WrapperPropertySource, new SubscriptionInfo(SubscriptionPriority.Wrapper));
			if (Enum.TryParse<Enums.ObjectType>("PropertySource", out var apiType))
			{
				Identifier = new ApiObjectIdentifier(apiType, WrapperPropertySource.ObjectId);
			}
		}
		public IPropertyDefinition GetPropertyDefinition()
		{
			var result = WrapperPropertySource.GetPropertyDefinition();
			return Registry.Factory.Create(result) as IPropertyDefinition;
		}
		
		public IContractPropertySource GetContractPropertySource(IContract contract)
		{
			// A null contract is passed on as null instead of being rejected. The result is
			// wrapped and as-cast, so it may be null.
			var result = WrapperPropertySource.GetContractPropertySource(contract?.WrapperContract);
			return Registry.Factory.Create(result) as IContractPropertySource;
		}
		public override bool WrapperIsAlive()
		{
			// A missing wrapped source counts as not alive instead of throwing.
			return WrapperPropertySource?.IsAlive ?? false;
		}
		
		public override void WrapperSignAllDerived()
		{
			// Base signing runs first; then the wrapped source is signed if it is present.
			base.WrapperSignAllDerived();
			WrapperPropertySource?.SignAllDerived();
		}
	}
}
