// Stand-in for the catalogue engine: the keeper of publishers and their subscribers. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// Keeps the publishers and their subscribers of one session.
/// </summary>
public interface ISubscriptionsManager
{
    void Subscribe(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, SubscriptionMode mode);

    /// <summary>
    /// Hands the event to every subscriber of the publisher, from the highest priority down.
    /// </summary>
    void EmitEvent(IPublisher publisher, Event anEvent);
}
