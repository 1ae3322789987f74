using System;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Представляет настройку уведомлений для менеджера заявок, действующих на определенном типе устройства
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IUserNotificationOptions : IApiObject
    {
        #region NotificationTypes NotificationTypes

        /// <summary>Возвращает или задваёт значние типов нотификаций</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        NotificationTypes NotificationTypes { get; set; }

        #endregion
    }
}
