/*
 * Model wrapper around a toast message's data: read-only content and creation time, a settable pin
 * flag, and its owner and publisher. DeleteNotPinned refuses pinned messages, unlike Delete.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public interface IToastMessage : IModelObject, IDeleteable
{
    IToastMessageData Data { get; }
    
    string Body { get; }
    
    string Subject { get; }
    
    DateTime DateOfCreation { get; }
    
    bool IsPinned { get; set; }
    
    IToastOwner Owner { get; }

    IToastMessagesPublisher Publisher { get; }

    void DeleteNotPinned();
}
