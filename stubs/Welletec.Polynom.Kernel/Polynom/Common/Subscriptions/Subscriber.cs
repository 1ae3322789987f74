// Stand-in for the catalogue engine: a subscriber that hands the events it gets to a delegate. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// A subscriber that hands each event it gets to <see cref="EventProcessing"/>.
/// </summary>
public class Subscriber : ISubscriber
{
    public Subscriber(ISubscriptionsManager subscriptionsManager)
    {
        SubscriptionsManager = subscriptionsManager;
    }

    public ISubscriptionsManager SubscriptionsManager { get; }

    public Action<IPublisher, ISubscriber, SubscriptionInfo, Event> EventProcessing { get; set; }

    public void SubscribeTo(IPublisher publisher, SubscriptionInfo subscriptionInfo = null, SubscriptionMode mode = SubscriptionMode.Default)
    {
        SubscriptionsManager.Subscribe(publisher, this, subscriptionInfo, mode);
    }

    public virtual void ProcessEvent(IPublisher publisher, SubscriptionInfo info, Event anEvent)
    {
        EventProcessing?.Invoke(publisher, this, info, anEvent);
    }
}
