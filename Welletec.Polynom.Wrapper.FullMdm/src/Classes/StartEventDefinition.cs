/*
 * Wraps a start event definition from the business process definitions model as an API object. It
 * stores the wrapped definition, subscribes to it at normal priority and assigns an identifier,
 * and adds no other members beyond what BusinessProcessItemDefinition offers for the same
 * definition.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class StartEventDefinition : BusinessProcessItemDefinition, IStartEventDefinition
    {
        public StartEventDefinition(Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IStartEventDefinition wrapperStartEventDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperStartEventDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            // Stored before the subscription and identifier steps, both of which read it.
            WrapperStartEventDefinition = wrapperStartEventDefinition;
            MainPropertySubscriber.SubscribeTo(
                WrapperStartEventDefinition, new SubscriptionInfo(SubscriptionPriority.Normal));

            // Runs after the base constructor; on a successful parse this identifier is the one
            // the object keeps, and on failure nothing is assigned here.
            if (Enum.TryParse("StartEventDefinition", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperStartEventDefinition.ObjectId);
            }
        }



        public Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IStartEventDefinition WrapperStartEventDefinition { get; }
    }
}
