// Stand-in for the catalogue engine: the manager of a session's subscriptions. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions
{
    /// <summary>
    /// Manages the subscriptions of a session.
    /// </summary>
    public interface ISubscriptionsManager
    {
    }
}
