using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

/// <summary>
/// Model wrapper over a persistent publisher of pop-up messages (<see cref="IToastMessagesPublisherData"/>).
/// </summary>
public interface IToastMessagesPublisher : IModelObject
{
}
