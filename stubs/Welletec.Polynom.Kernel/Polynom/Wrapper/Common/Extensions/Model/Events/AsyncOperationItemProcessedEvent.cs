// Stand-in for the catalogue engine: the event of an item that a running operation has processed. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;

/// <summary>
/// Emitted by an item when a running operation has processed it.
/// </summary>
public class AsyncOperationItemProcessedEvent : Event
{
}
