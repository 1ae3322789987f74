namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System;

    using Welletec.Polynom.Web.Api.Client.Enums;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Обращение
    /// </summary>
    public class Ticket : NamedObject, ITicket
    {
        /// <inheritdoc/>
        public bool CanAddApprovementStage { get; set; }

        /// <inheritdoc/>
        public bool CanDelete { get; set; }

        /// <inheritdoc/>
        public bool CanEditAdditionalProperties { get; set; }

        /// <inheritdoc/>
        public bool CanEditAttachments { get; set; }

        /// <inheritdoc/>
        public bool CanEditCurrentAccountableUser { get; set; }

        /// <inheritdoc/>
        public bool CanEditDescription { get; set; }

        /// <inheritdoc/>
        public bool CanEditName { get; set; }

        /// <inheritdoc/>
        public bool CanEditNature { get; set; }

        /// <inheritdoc/>
        public bool CanEditNumber { get; set; }

        /// <inheritdoc/>
        public bool CanEditObjectLocation { get; set; }

        /// <inheritdoc/>
        public bool CanEditPlannedDateOfCompletion { get; set; }

        /// <inheritdoc/>
        public bool CanEditPriority { get; set; }

        /// <inheritdoc/>
        public bool CanEditStructureItemLocation { get; set; }

        /// <inheritdoc/>
        public bool CanRevoke { get; set; }

        /// <inheritdoc/>
        public IUser Creator { get; set; }

        /// <inheritdoc/>
        public IUser CurrentAccountableUser { get; set; }

        /// <inheritdoc/>
        public DateTime? DateOfCompletion { get; set; }

        /// <inheritdoc/>
        public DateTime DateOfCreation { get; set; } = DateTime.MinValue;

        /// <inheritdoc/>
        public DateTime? DateOfStart { get; set; }

        /// <inheritdoc/>
        public string Description { get; set; }

        /// <inheritdoc/>
        public TicketNature Nature { get; set; }

        /// <inheritdoc/>
        public string Number { get; set; }

        /// <inheritdoc/>
        public string ObjectLocation { get; set; }

        /// <inheritdoc/>
        public DateTime? PlannedDateOfCompletion { get; set; }

        /// <inheritdoc/>
        public TicketPriority Priority { get; set; }

        /// <inheritdoc/>
        public TicketStatus Status { get; set; }

        /// <inheritdoc/>
        public IClassificationObject StructureItem { get; set; }

        /// <inheritdoc/>
        public string StructureItemLocation { get; set; }

        /// <inheritdoc/>
        public IClassificationObject TicketObject { get; set; }

        /// <inheritdoc/>
        [System.Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
