/*
 * Converts a wrapper contract into a table contract model, with identity, name and write access
 * taken from the shared mappers.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IContract = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    public static class TableContractMapper
    {
        public static void Map(this ITableContract dest, IContract source)
        {
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            HaveNameMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            // Properties always starts as a new empty list, and the source's properties are not
            // copied here, so callers add ITableContractProperty items themselves. With a null
            // source the list is not created.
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
