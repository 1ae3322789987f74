/*
 * Converts a wrapper concept property source into a table contract property. Identity and write
 * access come from shared mappers, and the source's display name is used as the property name.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IConceptPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    /// <summary>
    ///     Маппинг свойства контракта к модели
    /// </summary>
    public static class TableContractPropertyMapper
    {
        /// <summary>
        ///     Маппинг
        /// </summary>
        public static void Map(this ITableContractProperty dest, IConceptPropertySource source)
        {
            // A null source leaves the new object unmapped, Name and IsSelected included.
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            // Every mapped property starts unselected, whatever the source holds.
            dest.IsSelected = false;
            dest.Name = source.DisplayName;
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITableContractProperty ToTableContractProperty(this IConceptPropertySource source)
        {
            var item = new TableContractProperty();
            item.Map(source);
            return item;
        }
    }
}
