/*
 * Wraps a business-process context model object as an API object. The constructor stores the
 * model, subscribes to it through the base's MainPropertySubscriber, and builds the identifier
 * from the model's ObjectId.
 */
using System;

using Welletec.Polynom.Common.Subscriptions;

using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using ModelBusinessProcesses = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal abstract class BusinessProcessContext : ApiObject, IBusinessProcessContext
	{
		public BusinessProcessContext(ModelBusinessProcesses.IBusinessProcessContext wrapperBusinessProcessContext, IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperBusinessProcessContext = wrapperBusinessProcessContext;
			MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessContext);
			// The enum value is parsed from its own member name, which gives
			// ObjectType.BusinessProcessContext. If parsing failed, Identifier would not be
			// assigned here.
			if (Enum.TryParse(nameof(ObjectType.BusinessProcessContext), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperBusinessProcessContext.ObjectId);
			}
		}

		public ModelBusinessProcesses.IBusinessProcessContext WrapperBusinessProcessContext { get; }
	}
}
