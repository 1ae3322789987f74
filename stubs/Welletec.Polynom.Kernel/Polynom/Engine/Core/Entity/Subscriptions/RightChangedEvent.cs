// Stand-in for the catalogue engine: the event of a change of access rights. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Engine.Core.Entity.Subscriptions;

/// <summary>
/// Emitted by a stored object when the access rights on it change.
/// </summary>
public class RightChangedEvent : Event
{
}
