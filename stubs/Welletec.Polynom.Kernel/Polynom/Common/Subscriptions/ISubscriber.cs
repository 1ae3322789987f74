// Stand-in for the catalogue engine: something that subscribes to publishers' events. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// Something that subscribes to the events of publishers.
/// </summary>
public interface ISubscriber
{
    ISubscriptionsManager SubscriptionsManager { get; }

    void SubscribeTo(IPublisher publisher, SubscriptionInfo subscriptionInfo = null, SubscriptionMode mode = SubscriptionMode.Default);

    /// <summary>
    /// Called by the subscriptions manager with an event of a publisher this subscriber subscribed to.
    /// </summary>
    void ProcessEvent(IPublisher publisher, SubscriptionInfo info, Event anEvent);
}
