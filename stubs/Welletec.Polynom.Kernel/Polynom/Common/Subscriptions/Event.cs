// Stand-in for the catalogue engine: the base of the events a publisher emits. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// An event a publisher emits to its subscribers through the subscriptions manager.
/// </summary>
public abstract class Event
{
}
