/*
 * Persistent data of one toast: subject, body, creation time, pin flag, and references to the
 * owner and publisher data, which ToastMessage turns into model objects through the factory.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.Notifications;

public interface IToastMessageData : ICoreObject, IPublisher
{
#region Properties
    string Body
    {
        get;
        set;
    }

    DateTime DateOfCreation
    {
        get;
        set;
    }
    
    bool IsPinned
    {
        get;
        set;
    }

    string Subject
    {
        get;
        set;
    }
    
    IToastOwnerData Owner
    {
        get;
        set;
    }
    
    IToastMessagesPublisherData Publisher
    {
        get;
        set;
    }
#endregion
}
