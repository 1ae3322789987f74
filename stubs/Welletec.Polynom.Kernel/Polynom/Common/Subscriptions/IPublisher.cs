// Stand-in for the catalogue engine: an object others can subscribe to. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions
{
    /// <summary>
    /// An object that publishes changes to its subscribers.
    /// </summary>
    public interface IPublisher
    {
    }
}
