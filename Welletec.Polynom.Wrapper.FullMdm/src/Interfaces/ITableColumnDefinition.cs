using System;
using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Определение колонки таблицы.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITableColumnDefinition : IAbleToHaveId
    {
        /// <summary>
        /// Квалификатор свойства.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        IPropertyQualifier PropertyQualifier { get; }
        /// <summary>
        /// Единица измерения.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        IMeasureUnit MeasureUnit { get; set; }
        /// <summary>
        /// Ширина колонки.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        int Width { get; set; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition WrapperTableColumnDefinition { get; }

    }
}
