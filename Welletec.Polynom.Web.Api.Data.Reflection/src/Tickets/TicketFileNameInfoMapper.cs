/*
 * Reduces a wrapper file to the file-name model used by tickets, copying only the file's Name into
 * FileName. ToTicket creates the model and fills it through Map, and a null file gives a model
 * with FileName left unset.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using IFile = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFile;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Tickets
{
    /// <summary>
    ///     Маппинг информации о файле к модели
    /// </summary>
    public static class TicketFileNameInfoMapper
    {
        /// <summary>
        ///     Маппинг
        /// </summary>
        public static void Map(this ITicketFileNameInfo dest, IFile source)
        {
            if (source == null)
                return;
            dest.FileName = source.Name;
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITicketFileNameInfo ToTicket(this IFile source)
        {
            var item = new TicketFileNameInfo();
            item.Map(source);
            return item;
        }
    }
}
