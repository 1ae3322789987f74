using System;
using Welletec.Polynom.Api;
using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Api.Extensions.Model.Search;
using Welletec.Polynom.Api.Extensions.Model;
using Welletec.Polynom.Api.Extensions.Model.BaseProperties;
using Welletec.Polynom.Hierarchy;
using Welletec.Polynom.Extensions.Model.Measures;
using Welletec.Polynom.Api.Extensions.Model.Measures;
using Welletec.Polynom.Utilities;
using Welletec.Polynom.Extensions.Model.Files;
using Welletec.Polynom.Attributes;
using Welletec.Polynom.Extensions.Model.BaseProperties.NumberValues;
using Welletec.Polynom.Api.Extensions.Model.Notifications;
using Welletec.Polynom.Api.Attributes;
using Welletec.Polynom.Api.ObjectValues;
using Welletec.Polynom.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Extensions.Model.Catalogization;
using Welletec.Polynom.Extensions.Model.Catalogization.Roles;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using ValueImpl = Welletec.Polynom.Api.ObjectValues.ValueImpl;
using ValueImplExt = Welletec.Polynom.Api.ObjectValues.ValueImplExt;
using Welletec.Polynom.Extensions.Model.Ownership.Table;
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
