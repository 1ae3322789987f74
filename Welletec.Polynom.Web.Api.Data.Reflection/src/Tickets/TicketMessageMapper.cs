/*
 * Converts a wrapper ticket message into the client model. Identity and write access come from
 * shared mappers, the owning object is reduced to an identity, the author to basic user info, and
 * the body is passed through ToPlainText before it is stored.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using ITicketMessage = Welletec.Polynom.Web.Api.Client.Interfaces.ITicketMessage;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Tickets
{
    public static class TicketMessageMapper
    {
        /// <summary>
        ///     Маппинг
        /// </summary>
        public static void Map(this ITicketMessage dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage source)
        {
            // With a null source, ToTicketMessage returns a new, unfilled message.
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.Owner = source.Owner.ToIdentifiableObject();
            dest.Author = source.Author.ToUserBaseInfo();
            dest.Body = source.Body.ToPlainText();
            dest.CanEdit = source.CanEdit;
            dest.Header = source.Header;
            dest.IsEdited = source.IsEdited;
            // The message type is cast by numeric value, so both TicketMessageType enums must keep
            // the same numbers.
            dest.MessageType = (TicketMessageType)source.MessageType;
            dest.DateOfCreation = source.DateOfCreation;
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITicketMessage ToTicketMessage(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage source)
        {
            var item = new TicketMessage();
            item.Map(source);
            return item;
        }
    }
}
