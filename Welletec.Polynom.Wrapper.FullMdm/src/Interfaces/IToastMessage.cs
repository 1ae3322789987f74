using System;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>Серверное уведомление для клиентов</summary>
    /// <remarks>
    /// Его не видно в анкете, читать и редактировать вообще не нужно пользователям.
    /// Его можно использовать по своему усмотрению.
    /// </remarks>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IToastMessage : IDeleteableApiObject
    {
        #region string Subject

        /// <summary>Текст заголовка сообщения</summary>
        string Subject { get; }

        #endregion

        #region string Body
        /// <summary>Тексты сообщения</summary>
        string Body { get; }

        #endregion

        #region DateTime DateOfCreation

        /// <summary>Дата и время создания записи</summary>
        DateTime DateOfCreation { get; }

        #endregion

        #region bool IsPinned

        /// <summary>Признак закрепления записи</summary>
        bool IsPinned { get; set; }

        #endregion
        #region IToastOwner Owner
        /// <summary>Владелец уведомление для клиентов</summary>
        [MetaMemberType(MemberTypes.Role)]
        IToastOwner Owner { get; }

        #endregion

        #region IToastPublisher Publisher

        /// <summary>Издатель уведомления</summary>
        [MetaMemberType(MemberTypes.Role)]
        IToastPublisher Publisher { get; }

        #endregion
    }
}
