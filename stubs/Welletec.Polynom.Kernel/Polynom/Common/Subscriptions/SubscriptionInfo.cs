// Stand-in for the catalogue engine: how a subscriber subscribes (its priority). Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// How a subscriber subscribes: the subscribers of a publisher get its events in the order of their priorities.
/// </summary>
public class SubscriptionInfo
{
    public SubscriptionInfo()
        : this(SubscriptionPriority.Normal)
    {
    }

    public SubscriptionInfo(SubscriptionPriority priority)
    {
        Priority = priority;
    }

    public SubscriptionPriority Priority { get; }
}
