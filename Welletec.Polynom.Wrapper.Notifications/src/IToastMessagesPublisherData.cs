/*
 * Persistent publisher data that also exposes a collection of toast message data.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Wrapper.Common;

namespace Welletec.Polynom.Wrapper.Notifications;

public interface IToastMessagesPublisherData : IPersistentPublisherData
{
    ICoreObjectWrapperCollection<IToastMessageData> ToastMessages
    {
        get;
    }
}
