// Stand-in for the catalogue engine: a subscriber whose subscriptions are stored. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;

public interface IPersistentSubscriber
{
}
