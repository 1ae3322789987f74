// Stand-in for the catalogue engine: the keeper of publishers and their subscribers. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// Keeps the publishers and their subscribers of one session.
/// </summary>
public interface ISubscriptionsManager
{
}
