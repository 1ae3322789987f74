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

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Запись статистики.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStatisticItem : IApiObject
    {
        /// <summary>
        /// Кол-во записей.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        int Count { get; }
        /// <summary>
        /// Сообщение.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string Message { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Statistic.IStatisticItem WrapperStatisticItem { get; }

    }
}
