/*
 * Declares a ticket: a named, described, deletable object that owns messages, files and properties
 * and publishes toasts. Most editable attributes are paired with a derived CanEdit flag that a
 * caller can read before setting the attribute or calling the matching Unsafe operation. Status,
 * locations and accountable user have no setters here; the locations and the user are changed by
 * methods that also take text. Subscription and read state can be queried or set per user, with
 * settable shortcuts for the current user.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using System;
using System.Collections.Generic;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITicket : IAbleToHaveChangeableName, IAbleToHaveDescription, ITicketMessagesOwner, IDeleteableApiObject, IFilesOwner, IPropertyOwner, IToastPublisher
    {
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditName { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditDescription { get; }

        /// <summary>
        /// Status has no setter; a TicketStatus is also supplied at creation through
        /// ITicketMigrationManager.CreateTicket.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        TicketStatus Status { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        IEnumerable<IBusinessProcessCommand> Commands { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditPriority { get; }

        [MetaMemberType(MemberTypes.Attribute)]
        TicketPriority Priority { get; set; }

        [MetaMemberType(MemberTypes.Role)]
        IUser Creator { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditCurrentAccountableUser { get; }

        [MetaMemberType(MemberTypes.Role)]
        IUser CurrentAccountableUser { get; }

        /// <summary>
        /// These dates are plain DateTime, while CreateTicket takes start and completion as
        /// nullable with null defaults.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        DateTime DateOfCreation { get; }

        [MetaMemberType(MemberTypes.Attribute)]
        DateTime DateOfCompletion { get; }

        [MetaMemberType(MemberTypes.Attribute)]
        DateTime DateOfStart { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditPlannedDateOfCompletion { get; }

        [MetaMemberType(MemberTypes.Attribute)]
        DateTime PlannedDateOfCompletion { get; set; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditNumber { get; }

        [MetaMemberType(MemberTypes.Attribute)]
        string Number { get; set; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditNature { get; }

        [MetaMemberType(MemberTypes.Attribute)]
        TicketNature Nature { get; set; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditStructureItemLocation { get; }

        /// <summary>
        /// Get-only; its write path is SetStructureItemLocation, which also takes a comment and
        /// flags for resetting executors and approvers.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string StructureItemLocation { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditObjectLocation { get; }

        /// <summary>
        /// Likewise get-only, paired with SetObjectLocation.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string ObjectLocation { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditAdditionalProperties { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanDelete { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanEditAttachments { get; }

        IModelCollection<IBusinessProcessDisplayItem> BusinessProcessDisplayItems { get; }

        /// <summary>
        /// Comments and SystemEvents share the ITicketMessage element type with the inherited
        /// Messages collection.
        /// </summary>
        IModelCollection<ITicketMessage> Comments { get; }

        IModelCollection<ITicketMessage> SystemEvents { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanAddApprovementStage { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CanRevoke { get; }

        /// <summary>
        /// Settable shorthand, while SetIsUnreadFor and IsUnreadFor take an explicit user.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsUnread { get; set; }

        /// <summary>
        /// Declared public and new, hiding any inherited WrapperTicket member.
        /// </summary>
        public new Tickets.Extensions.Model.ITicket WrapperTicket { get; }


        /// <summary>
        /// Pairs with CanEditCurrentAccountableUser and, unlike the get-only property, takes a
        /// comment with the new user.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void SetCurrentAccountableUser(IUser value, string comment);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void SetStructureItemLocation(string newStructureItemLocation, string comment, bool isNeededToResetExecutors, bool isNeededToResetApprovers);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void SetObjectLocation(string newObjectLocation, string comment);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void ReportToAdministrator(string reportMessage);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddApprovementStage();

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void Revoke(string comment);


        /// <summary>
        /// Subscription can be queried for any user, and IsSubscribedByCurrentUser is a settable
        /// shortcut. AddSubscriber and RemoveSubscriber carry the Unsafe option, but this query
        /// does not.
        /// </summary>
        bool IsSubscribedByUser(IUser user);
        bool IsSubscribedByCurrentUser { get; set; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddSubscriber(IUser user);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void RemoveSubscriber(IUser user);


        [MetaOperationOptions(OperationOptions.Unsafe)]
        void SetIsUnreadFor(IUser user, bool value);

        /// <summary>
        /// This query carries the Unsafe option, unlike IsSubscribedByUser.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool IsUnreadFor(IUser user);
    }
}
