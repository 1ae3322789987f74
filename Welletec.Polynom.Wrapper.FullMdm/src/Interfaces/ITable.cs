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

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Таблица.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITable : IApiObject
    {
        /// <summary>
        /// Область действия ограничения выборки строк.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        IPropertyOwnerScope ConstraintScope { get; set; }
        /// <summary>
        /// Колонки.
        /// </summary>
        IModelCollection<ITableColumn> Columns { get; }
        /// <summary>
        /// Строки.
        /// </summary>
        IModelCollection<ITableRow> Rows { get; }
        /// <summary>
        /// Кол-во строк.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        int RowsCount { get; }
        /// <summary>
        /// Квалификаторы свойств колонок по умолчанию.
        /// </summary>
        IModelCollection<IPropertyQualifier> DefaultColumnsPropertyQualifiers { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITable WrapperTable { get; }

        /// <summary>
        /// Применить фильтры.
        /// </summary>
        void ApplyFilters();
        /// <summary>
        /// Применить сортировку.
        /// </summary>
        void ApplySorting();
        /// <summary>
        /// Сбросить фильтры.
        /// </summary>
        void ResetFilters();
        /// <summary>
        /// Обновить таблицу.
        /// </summary>
        /// <returns>Ссылка на IAsyncOperation.</returns>
        IAsyncOperation UpdateAsync();
    }
}
