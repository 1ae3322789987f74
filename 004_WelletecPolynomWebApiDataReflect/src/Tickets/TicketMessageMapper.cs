using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Tickets;
using Welletec.Polynom.Web.Api.Data.Models.Tickets;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using ITicketMessage = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Tickets.ITicketMessage;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Tickets
{
    /// <summary>
    /// Converts a ticket message, including its author and body, to the web model.
    /// </summary>
    public static class TicketMessageMapper
    {
        /// <summary>
        ///     Маппинг
        /// </summary>
        public static void Map(this ITicketMessage dest, Welletec.Polynom.Api.ITicketMessage source)
        {
            // A null message leaves the destination unchanged.
            if (source == null)
                return;
            dest.Map((IIdentifiableObject) source);
            dest.Map((IHaveWriteAccess) source);
            // Only a reference to the owning object is sent, not the full object.
            dest.Owner = source.Owner.ToIdentifiableObject();
            dest.Author = source.Author.ToUserBaseInfo();
            // The body is converted to plain text before it is returned.
            dest.Body = source.Body.ToPlainText();
            dest.CanEdit = source.CanEdit;
            dest.Header = source.Header;
            dest.IsEdited = source.IsEdited;
            dest.MessageType = source.MessageType;
            // The creation date is copied without a MinValue check, unlike the ticket dates.
            dest.DateOfCreation = source.DateOfCreation;
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITicketMessage ToTicketMessage(this Welletec.Polynom.Api.ITicketMessage source)
        {
            // Returns an empty model rather than null for a null source.
            var item = new TicketMessage();
            item.Map(source);
            return item;
        }
    }
}
