/*
 * Adapts a wrapped user task definition to IUserTaskDefinition: the constructor hands its
 * dependencies to the base, keeps the wrapped definition, registers it with the main property
 * subscriber and builds an identifier. Every property then reads the wrapped definition on each
 * access, so values stay live rather than cached, and the input status is converted with
 * ToTicketStatus.
 */
#pragma warning disable 1591
using System;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using IBackwoodBPUserTaskDefinition = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IUserTaskDefinition;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// User task definition.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class UserTaskDefinition : BusinessProcessItemDefinition, IUserTaskDefinition
    {
        /// <summary>
        /// All four dependencies go to the base class first, so MainPropertySubscriber is available
        /// by the time the body runs.
        /// </summary>
        public UserTaskDefinition(IBackwoodBPUserTaskDefinition wrapperUserTaskDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(wrapperUserTaskDefinition, registry, subscriptionsManager, objectIdMapper) {
            // This must be assigned before the subscription below, which reads this property.
            this.WrapperUserTaskDefinition = wrapperUserTaskDefinition;

            // The subscription is made once per instance, at medium priority.
            this.MainPropertySubscriber.SubscribeTo(this.WrapperUserTaskDefinition, new SubscriptionInfo(SubscriptionPriority.Medium));

            // Parses the enum member's own name back into ObjectType. If parsing fails, Identifier
            // is not assigned by this constructor.
            if (Enum.TryParse(nameof(ObjectType.UserTaskDefinition), out ObjectType objectType)) {
                // The identifier pairs the parsed type with the wrapped definition's ObjectId.
                Identifier = new ApiObjectIdentifier(objectType, wrapperUserTaskDefinition.ObjectId);
            }
        }

        /// <summary>
        /// Getter-only, so it is set only in the constructor. Every property here reads through it,
        /// and WrapperAbleToHaveName returns this same object.
        /// </summary>
        public IBackwoodBPUserTaskDefinition WrapperUserTaskDefinition { get ; }

        /// <summary>
        /// Input status.
        /// </summary>
        public TicketStatus InputStatusValue => WrapperUserTaskDefinition.InputStatusValue.ToTicketStatus();

        /// <summary>
        /// Input command name.
        /// </summary>
        public string InputCommandName => WrapperUserTaskDefinition.InputCommandName;

        /// <summary>
        /// Input command icon code.
        /// </summary>
        public int InputCommandIconCode => WrapperUserTaskDefinition.InputCommandIconCode;

        /// <summary>
        /// Input event header foundation.
        /// </summary>
        public string InputEventHeaderFoundation => WrapperUserTaskDefinition.InputEventHeaderFoundation;

        /// <summary>
        /// Input notification header.
        /// </summary>
        public string InputNotificationHeader => WrapperUserTaskDefinition.InputNotificationHeader;

        /// <summary>
        /// Name.
        /// </summary>
        public new string Name { get => WrapperUserTaskDefinition.Name;}

          /// <summary>
          /// Localized abstraction of the interface.
          /// </summary>
          public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => this.WrapperUserTaskDefinition;
    }
}

#pragma warning restore 1591
