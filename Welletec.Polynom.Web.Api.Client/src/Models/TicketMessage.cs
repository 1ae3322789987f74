namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System;
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Enums;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Реализация сообщения обращения
    /// </summary>
    public class TicketMessage : AccessControlObject, ITicketMessage
    {
        /// <inheritdoc/>
        public IUserBaseInfo Author { get; set; }

        /// <inheritdoc/>
        public string Body { get; set; }

        /// <inheritdoc/>
        public bool CanEdit { get; set; }

        /// <inheritdoc/>
        public DateTime DateOfCreation { get; set; } = DateTime.MinValue;

        /// <inheritdoc/>
        public string Header { get; set; }

        /// <inheritdoc/>
        public bool IsEdited { get; set; }

        /// <inheritdoc/>
        public List<ITicketMessage> Messages { get; set; }

        /// <inheritdoc/>
        public TicketMessageType MessageType { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject Owner { get; set; }
    }
}
