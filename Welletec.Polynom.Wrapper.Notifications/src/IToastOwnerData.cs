/*
 * Persistent data of a toast owner, exposing the collection of toast message data it holds.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common;

namespace Welletec.Polynom.Wrapper.Notifications;

public interface IToastOwnerData : ICoreObject, IPublisher
{
    ICoreObjectWrapperCollection<IToastMessageData> ToastMessages
    {
        get;
    }
}
