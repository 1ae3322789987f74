using System.Collections.Generic;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    /// <summary>
    /// Maps a contract for the table view with an empty property list.
    /// </summary>
    public static class TableContractMapper
    {
        public static void Map(this ITableContract dest, IContract source)
        {
            // A null source leaves the destination unchanged.
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            HaveNameMapper.Map(dest, source);
            dest.Map((IHaveWriteAccess) source);
            // Properties always starts as a new empty list, so a caller fills it afterwards and
            // never sees null.
            dest.Properties = new List<ITableContractProperty>();
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITableContract ToTableContract(this IContract source)
        {
            var item = new TableContract();
            item.Map(source);
            return item;
        }
    }
}
