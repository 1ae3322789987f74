// Stand-in for the catalogue engine: an object that takes part in subscriptions. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions
{
    /// <summary>
    /// An object that takes part in subscriptions.
    /// </summary>
    public interface ISubscriptionMember
    {
    }
}
