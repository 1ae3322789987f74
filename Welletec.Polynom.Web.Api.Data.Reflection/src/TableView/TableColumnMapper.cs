/*
 * Converts a wrapper table column into the client column. Its contract, property definition and
 * measure unit are resolved as references through the property-owner container, and its property
 * type decides whether the column may be filtered. TableMapper.MapColumns calls ToTableColumn once
 * per source column, with the table being built as the container.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;
using ITableColumn = Welletec.Polynom.Web.Api.Client.Interfaces.ITableColumn;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using OrderType = Welletec.Polynom.Web.Api.Client.Enums.OrderType;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    public static class TableColumnMapper
    {
        public static void Map(this ITableColumn dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableColumn source, IPropertyOwnerContainer container)
        {
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            // The cast keeps the numeric value, so the wrapper and client OrderType enums must
            // keep matching values.
            dest.OrderType = (OrderType)source.OrderType;
            dest.Contract = source.Contract.ToContractRef(container);
            // Filtering is allowed for every property type except Table, Chart, PropertyGroup and
            // Image. For example, a column whose definition is an Image gets CanFilter false.
            dest.CanFilter = source.Definition.Type != PropertyType.Table && source.Definition.Type != PropertyType.Chart
                                                                           && source.Definition.Type !=
                                                                           PropertyType.PropertyGroup
                                                                           && source.Definition.Type !=
                                                                           PropertyType.Image;
            dest.Definition = source.Definition.ToPropertyDefinitionRef(container);
            dest.DisplayName = source.DisplayName;
            dest.Filter = source.Filter;
            dest.FilterValue = source.ToIdentifiableObject();
            dest.IsFiltered = source.IsFiltered;
            dest.MeasureUnit = source.MeasureUnit.ToMeasureUnitRef(container);
            // Here the qualifier is kept only as an identity, whereas TableColumnDefinitionMapper
            // converts it fully.
            dest.PropertyQualifier = source.PropertyQualifier.ToIdentifiableObject();
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITableColumn ToTableColumn(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableColumn source, IPropertyOwnerContainer container)
        {
            var item = new TableColumn();
            item.Map(source, container);
            return item;
        }
    }
}
