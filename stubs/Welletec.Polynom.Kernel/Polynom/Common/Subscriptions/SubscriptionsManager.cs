// Stand-in for the catalogue engine: the in-memory keeper of publishers and their subscribers. Not the real engine.
using System.Runtime.CompilerServices;

namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// Keeps, for each publisher, the subscribers that subscribed to it. A publisher does not stay alive for its
/// subscriptions.
/// </summary>
public class SubscriptionsManager : ISubscriptionsManager
{
    private readonly ConditionalWeakTable<IPublisher, List<(ISubscriber Subscriber, SubscriptionInfo Info)>> _subscriptions = new();

    public void Subscribe(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, SubscriptionMode mode)
    {
        var list = _subscriptions.GetOrCreateValue(publisher);
        lock (list)
        {
            if (mode != SubscriptionMode.NotUnique && list.Any(t => ReferenceEquals(t.Subscriber, subscriber)))
            {
                return;
            }

            list.Add((subscriber, info ?? new SubscriptionInfo()));
        }
    }

    public void EmitEvent(IPublisher publisher, Event anEvent)
    {
        if (!_subscriptions.TryGetValue(publisher, out var list))
        {
            return;
        }

        (ISubscriber Subscriber, SubscriptionInfo Info)[] subscriptions;
        lock (list)
        {
            subscriptions = list.OrderByDescending(t => t.Info.Priority).ToArray();
        }

        foreach (var (subscriber, info) in subscriptions)
        {
            subscriber.ProcessEvent(publisher, info, anEvent);
        }
    }
}
