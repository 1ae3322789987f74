// Stand-in for the catalogue engine: something whose changes others subscribe to. Not the real engine.
namespace Welletec.Polynom.Common.Subscriptions;

/// <summary>
/// Something whose changes others subscribe to.
/// </summary>
public interface IPublisher
{
}
