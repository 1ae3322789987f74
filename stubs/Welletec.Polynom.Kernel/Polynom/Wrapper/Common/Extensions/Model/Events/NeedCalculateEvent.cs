// Stand-in for the catalogue engine: the event that asks for a value to be computed again. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;

/// <summary>
/// Emitted when what a computed value depends on changed, so that it is computed again.
/// </summary>
public class NeedCalculateEvent : Event
{
}
