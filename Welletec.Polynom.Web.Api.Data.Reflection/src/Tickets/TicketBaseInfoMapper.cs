using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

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
            // accept null.
            dest.Map(source as IAbleToHaveName);
            IdentifiableObjectMapper.Map(dest, source);
            HaveIconMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            // Only ticket sources carry a number; other owners leave Number at its default.
            if (source is Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket ticket)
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
