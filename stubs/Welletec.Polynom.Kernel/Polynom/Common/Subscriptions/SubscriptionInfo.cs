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

    public SubscriptionInfo(SubscriptionPriority subscriptionPriority)
    {
        Priority = subscriptionPriority;
    }

    /// <summary> How tables subscribe to their rows. </summary>
    public static SubscriptionInfo PriorityTable { get; } = new(SubscriptionPriority.Large);

    public SubscriptionPriority Priority { get; }

    public static implicit operator SubscriptionInfo(SubscriptionPriority subscriptionPriority)
    {
        return new SubscriptionInfo(subscriptionPriority);
    }
}
