/*
 * Declares a ticket message: deletable, able to own further messages, with author, creation date,
 * message type and an editable rich-text body.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITicketMessage : ITicketMessagesOwner, IDeleteableApiObject
    {
        /// <summary>
        /// Hides an inherited CanEdit with new.
        /// </summary>
        new bool CanEdit { get; }

        ITicketMessagesOwner Owner { get; }

        string Header { get; }

        string HeaderStored { get; }

        /// <summary>
        /// The IsRtf generation option marks Body as rich text.
        /// </summary>
        [GenerationOptionsAttribute(GenerationOptions.IsRtf)]
        string Body { get; set; }

        bool IsEdited { get; }

        DateTime DateOfCreation { get; }

        IUser Author { get; }

        Enums.TicketMessageType MessageType { get; }

        new Tickets.Extensions.Model.ITicketMessage WrapperTicketMessage { get; }
    }
}
