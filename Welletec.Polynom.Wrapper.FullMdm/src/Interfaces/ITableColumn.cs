using System;
using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using OrderType = Welletec.Polynom.Wrapper.FullMdm.Enums.OrderType;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Колонка таблицы.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITableColumn : IApiObject
    {
        /// <summary>
        /// Тип сортировки.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        OrderType OrderType { get; set; }
        /// <summary>
        /// Контракт.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.RoleDefault)]
        IContract Contract { get; }
        /// <summary>
        /// Определение свойства.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.RoleDefault)]
        IPropertyDefinition Definition { get; }
        /// <summary>
        /// Фильтр.
        /// </summary>
        string Filter { get; set; }
        /// <summary>
        /// Значение фильтра.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        IPropertyValue FilterValue { get; set; }
        /// <summary>
        /// Отображаемое имя.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string DisplayName { get; }
        /// <summary>
        /// Таблица.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.RoleDefault)]
        ITable Table { get; }
        /// <summary>
        /// Уникальные значения ячеек таблицы в колонке.
        /// </summary>
        IModelCollection<ITableCellValue> UniqueCellValues { get; }
        /// <summary>
        /// Колонка фильтруется.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        bool IsFiltered { get; }
        /// <summary>
        /// Единица измерения.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.RoleDefault)]
        IMeasureUnit MeasureUnit { get; }
        /// <summary>
        /// Квалификатор свойства.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.RoleDefault)]
        IPropertyQualifier PropertyQualifier { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableColumn WrapperTableColumn { get; }

        /// <summary>
        /// Очистить фильтрацию.
        /// </summary>
        void ClearFilter();
    }
}
