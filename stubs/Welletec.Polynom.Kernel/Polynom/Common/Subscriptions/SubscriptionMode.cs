// Stand-in for the catalogue engine: the modes a subscriber subscribes in. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// The mode of a subscription. <see cref="NotUnique"/> lets one subscriber subscribe to a publisher more than once;
/// every other mode keeps one subscription per subscriber and publisher.
/// </summary>
public enum SubscriptionMode
{
    Default,
    AllProperties,
    Auto,
    Binary,
    Direct,
    External,
    Hard,
    Identity,
    Immediate,
    Instant,
    Normal,
    NotUnique,
    OnEvent,
    OneToOne,
    OnlyChanges,
    Promanent,
    PropertyChanged,
    PublisherIncluded,
    Regular,
    Required,
    Single,
    Standart,
    Strict,
    Synchronous,
    Weak,
    WeakReferenced
}
