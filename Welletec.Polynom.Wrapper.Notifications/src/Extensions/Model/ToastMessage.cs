/*
 * Model wrapper around IToastMessageData that exposes the data's fields as properties and routes
 * deletion through the data object. Owner and Publisher are not stored. Each read passes the
 * referenced data object to the registry's model factory and casts the result, so the factory must
 * map those data types to IToastOwner and IToastMessagesPublisher. DeleteNotPinned guards Delete
 * with the pin flag, and a data-level change of IsPinned is raised again as a property change on
 * this wrapper.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model.Exceptions;
using Welletec.Polynom.Wrapper.Notifications.Resources;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public class ToastMessage : ModelObject, IToastMessage
{
    #region Fields
    
    private readonly INotificationsModelRegistry _registry;
    
    #endregion
    
    #region Constructors

    public ToastMessage(ICoreObject data,
                        ISubscriptionsManager subscriptionsManager,
                        INotificationsModelRegistry registry)
        : base(data, subscriptionsManager, registry)
    {
        _registry = registry;
    }

    #endregion
    
    #region Properties

    /// <summary>
    /// Casts the base data object, so a ToastMessage must be built over an IToastMessageData;
    /// otherwise the cast throws InvalidCastException.
    /// </summary>
    public IToastMessageData Data => (IToastMessageData)base.Data;
    
    public string Body => Data.Body;

    public string Subject => Data.Subject;

    public DateTime DateOfCreation => Data.DateOfCreation;

    public bool IsPinned
    {
        get => Data.IsPinned;
        set => Data.IsPinned = value;
    }
    
    #endregion
    
    public void Delete()
    {
        // Skips the pin check; callers that must respect pinning use DeleteNotPinned.
        Data.PrivateDelete();
    }

    public IToastOwner Owner => (IToastOwner)_registry.ModelObjectsFactory.Create(Data.Owner);

    public IToastMessagesPublisher Publisher => (IToastMessagesPublisher)_registry.ModelObjectsFactory.Create(Data.Publisher);
    
    public void DeleteNotPinned()
    {
        if (IsPinned)
        {
            throw new CannotDeletePinnedToastMessageException(StringResources.CannotDeletePinnedToastMessage);
        }

        Delete();
    }

    protected override void ProcessMemberChangedEvent(string memberName)
    {
        base.ProcessMemberChangedEvent(memberName);
        if (memberName == nameof(IsPinned))
        {
            OnPropertyChanged(nameof(IsPinned));
        }
    }
}
