using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Tickets;
using Welletec.Polynom.Web.Api.Data.Models.Tickets;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IHaveIcon = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base.IHaveIcon;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Tickets
{
    /// <summary>
    /// Fills the short ticket summary from any property owner, not only tickets.
    /// </summary>
    public static class TicketBaseInfoMapper
    {
        /// <summary>
        ///     Маппинг
        /// </summary>
        public static void Map(this ITicketBaseInfo dest, IPropertyOwner source)
        {
            // A null source leaves the destination as it was.
            if (source == null)
                return;
            // The "as" cast passes null when the source has no name, so the called overload must
            // accept null; the other casts throw for unsupported sources.
            dest.Map(source as IAbleToHaveName);
            dest.Map((IIdentifiableObject) source);
            HaveIconMapper.Map((IHaveIcon) dest, (IApiObject) source);
            dest.Map((IHaveId) source);
            dest.Map((IHaveWriteAccess) source);
            // Only ticket sources carry a number; other owners leave Number at its default.
            if (source is Welletec.Polynom.Api.ITicket ticket)
                dest.Number = ticket.Number;
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITicketBaseInfo ToTicketBaseInfo(this IPropertyOwner source)
        {
            var item = new TicketBaseInfo();
            item.Map(source);
            return item;
        }
    }
}
