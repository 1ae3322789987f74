/*
 * Converts a wrapper ticket into the client ticket model. Map first applies the shared identity,
 * description, name and write-access mappers. It then copies the permission flags, converts the
 * creator and accountable user through UserMapper, maps enum fields by numeric value and turns
 * unset dates into null. ToTicket creates the Ticket and calls Map.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using ITicket = Welletec.Polynom.Web.Api.Client.Interfaces.ITicket;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Tickets
{
    public static class TicketMapper
    {
        /// <summary>
        ///     Маппинг
        /// </summary>
        public static void Map(this ITicket dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket source)
        {
            // A null source leaves the new Ticket unmapped.
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            HaveDescriptionMapper.Map(dest, source);
            HaveNameMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.CanAddApprovementStage = source.CanAddApprovementStage;
            dest.CanDelete = source.CanDelete;
            dest.CanEditAdditionalProperties = source.CanEditAdditionalProperties;
            dest.CanEditAttachments = source.CanEditAttachments;
            dest.CanEditCurrentAccountableUser = source.CanEditCurrentAccountableUser;
            dest.CanEditDescription = source.CanEditDescription;
            dest.CanEditName = source.CanEditName;
            dest.CanEditNature = source.CanEditNature;
            dest.CanEditNumber = source.CanEditNumber;
            dest.CanEditObjectLocation = source.CanEditObjectLocation;
            dest.CanEditPlannedDateOfCompletion = source.CanEditPlannedDateOfCompletion;
            dest.CanEditPriority = source.CanEditPriority;
            dest.CanEditStructureItemLocation = source.CanEditStructureItemLocation;
            dest.CanRevoke = source.CanRevoke;
            dest.Creator = UserMapper.ToUser(source.Creator);
            dest.CurrentAccountableUser = UserMapper.ToUser(source.CurrentAccountableUser);
            // DateTime.MinValue marks a missing date, so completion and start become null. For
            // example, a ticket whose DateOfStart is MinValue gets a null DateOfStart.
            dest.DateOfCompletion = source.DateOfCompletion == DateTime.MinValue ? null : source.DateOfCompletion;
            dest.DateOfCreation = source.DateOfCreation;
            dest.DateOfStart = source.DateOfStart == DateTime.MinValue ? null : source.DateOfStart;
            // Nature, Priority and Status are cast by numeric value, so each wrapper enum must
            // keep the same numbers as its client counterpart.
            dest.Nature = (TicketNature)source.Nature;
            dest.Number = source.Number;
            // Planned completion and creation dates are copied as they are, without the MinValue
            // check.
            dest.PlannedDateOfCompletion = source.PlannedDateOfCompletion;
            dest.Priority = (TicketPriority)source.Priority;
            dest.Status = (TicketStatus)source.Status;
            dest.StructureItemLocation = source.StructureItemLocation;
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITicket ToTicket(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket source)
        {
            var item = new Ticket();
            item.Map(source);
            return item;
        }
    }
}
