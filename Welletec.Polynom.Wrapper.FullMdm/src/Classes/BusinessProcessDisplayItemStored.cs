/*
 * Presents a stored display item of a business process through the API. The constructor keeps the
 * model, subscribes to it and sets the identifier from its ObjectId. Its two properties read the
 * completion date and the user task from that model.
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
	internal class BusinessProcessDisplayItemStored : ApiObject, IBusinessProcessDisplayItemStored
	{
		public BusinessProcessDisplayItemStored(ModelBusinessProcesses.IBusinessProcessDisplayItemStored wrapperBusinessProcessDisplayItemStored, IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperBusinessProcessDisplayItemStored = wrapperBusinessProcessDisplayItemStored;
			MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessDisplayItemStored);
			if (Enum.TryParse(nameof(ObjectType.BusinessProcessDisplayItemStored), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperBusinessProcessDisplayItemStored.ObjectId);
			}
		}

		public ModelBusinessProcesses.IBusinessProcessDisplayItemStored WrapperBusinessProcessDisplayItemStored { get; }

		/// <summary>
		/// The date is returned as the model holds it, with no conversion.
		/// </summary>
		public DateTime DateOfCompletion => WrapperBusinessProcessDisplayItemStored.DateOfCompletion;

		/// <summary>
		/// Each read has Registry.Factory wrap the model's current user task as an IUserTask.
		/// </summary>
		public IUserTask UserTask => Registry.Factory.CreateUserTask(WrapperBusinessProcessDisplayItemStored.UserTask);
	}
}
