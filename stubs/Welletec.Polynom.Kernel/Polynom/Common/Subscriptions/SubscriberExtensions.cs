// Stand-in for the catalogue engine: subscribes a subscriber to a publisher. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

public static class SubscriberExtensions
{
    /// <summary>
    /// Subscribes the subscriber to the publisher's events.
    /// </summary>
    public static void SubscribeTo(ISubscriber subscriber, IPublisher publisher, SubscriptionInfo subscriptionInfo = null,
        SubscriptionMode mode = SubscriptionMode.Default)
    {
        subscriber.SubscribeTo(publisher, subscriptionInfo, mode);
    }
}
