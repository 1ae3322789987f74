/*
 * Exposes a notification system: its mail sub-system, the notification kinds it handles, and the
 * wrapper-layer notification object it stands for.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface INotificationSystem : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Read-only; the mail part is reached through the system and cannot be assigned to it.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMailNotificationSystem MailNotificationSystem { get; }

        /// <summary>
        /// The only settable member in this contract; the property and its enum type share the name
        /// NotificationTypes, and the type is spelled out with its full namespace.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        Welletec.Polynom.Wrapper.FullMdm.Enums.NotificationTypes NotificationTypes { get; set; }

        Welletec.Polynom.Wrapper.Notifications.Extensions.Model.INotificationSystem WrapperNotificationSystem { get; }
    }
}
