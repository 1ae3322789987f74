/*
 * Wraps a notification toast message from the notifications model and exposes it through the API
 * interface. Subject, body, creation date and the pinned flag pass straight to the wrapped toast.
 * Owner and publisher are turned into API objects by the factory. Deletion goes through the
 * wrapped toast's DeleteNotPinned.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using ApiObject = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObject;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class ToastMessage
    : ApiObject
    , IToastMessage
{
    public ToastMessage(Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IToastMessage wrapperToastMessage, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry)
    {
        WrapperToastMessage = wrapperToastMessage;
        MainPropertySubscriber.SubscribeTo(WrapperToastMessage, new SubscriptionInfo(SubscriptionPriority.ReadOnly | SubscriptionPriority.Low),
            SubscriptionMode.PropertyChanged);
        if (Enum.TryParse("ToastMessage", out ObjectType objectIdentifier))
            Identifier = new ApiObjectIdentifier(objectIdentifier, WrapperToastMessage.ObjectId);
    }

    public Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IToastMessage WrapperToastMessage { get; }

    public IDeleteable WrapperDeleteableApiObject => WrapperToastMessage;

    public void Delete()
    {
        // Delete maps to DeleteNotPinned, not to a general delete on the wrapped toast.
        WrapperToastMessage.DeleteNotPinned();
    }

    #region Implementation of IToastMessage

    public string Subject => WrapperToastMessage.Subject;

    public string Body => WrapperToastMessage.Body;

    public DateTime DateOfCreation => WrapperToastMessage.DateOfCreation;

    public bool IsPinned
    {
        get
        {
            return WrapperToastMessage.IsPinned;
        }
        set
        {
            // Setting the flag writes through to the wrapped toast.
            WrapperToastMessage.IsPinned = value;
        }
    }

    /// <summary>
    /// Owner is cast to IUser and Publisher to ITicket. A created owner that is not an IUser, or a
    /// publisher that is not an ITicket, comes back as null even when it implements the declared
    /// interface.
    /// </summary>
    public IToastOwner? Owner => Registry.Factory.Create(WrapperToastMessage.Owner) as IUser;

    public IToastPublisher? Publisher => Registry.Factory.Create(WrapperToastMessage.Publisher) as ITicket;

    #endregion
}
