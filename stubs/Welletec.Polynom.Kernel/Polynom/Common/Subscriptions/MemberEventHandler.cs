// Stand-in for the catalogue engine: a subscriber to a set of publishers that filters their events. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// Subscribes to the publishers given to <see cref="SetPublishers"/> and hands their events to its handler, when
/// <see cref="EventCondition"/> (by default <see cref="MemberEventCondition"/>) lets them through.
/// </summary>
public class MemberEventHandler : Subscriber
{
    private readonly SubscriptionInfo _subscriptionInfo;

    private readonly HashSet<IPublisher> _publishers = new(ReferenceEqualityComparer.Instance);

    public MemberEventHandler(ISubscriptionsManager subscriptionsManager, SubscriptionInfo subscriptionInfo,
        Action<IPublisher, ISubscriber, SubscriptionInfo, Event> handler)
        : base(subscriptionsManager)
    {
        _subscriptionInfo = subscriptionInfo;
        EventProcessing = handler;
    }

    public Func<IPublisher, ISubscriber, SubscriptionInfo, Event, bool> EventCondition { get; set; }

    public void SetPublishers(IEnumerable<IPublisher> publishers, SubscriptionMode mode)
    {
        foreach (var publisher in publishers)
        {
            lock (_publishers)
            {
                _publishers.Add(publisher);
            }

            SubscribeTo(publisher, _subscriptionInfo, mode);
        }
    }

    /// <summary>
    /// Lets through the events of the publishers this handler was given.
    /// </summary>
    public bool MemberEventCondition(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Event anEvent)
    {
        lock (_publishers)
        {
            return _publishers.Contains(publisher);
        }
    }

    public override void ProcessEvent(IPublisher publisher, SubscriptionInfo info, Event anEvent)
    {
        if ((EventCondition ?? MemberEventCondition)(publisher, this, info, anEvent))
        {
            base.ProcessEvent(publisher, info, anEvent);
        }
    }
}
