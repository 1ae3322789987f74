// Stand-in for the catalogue engine: a message sent to a subscriber. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;

public class NotificationMessage
{
    public NotificationMessage(string subject, string body)
    {
        Subject = subject;
        Body = body;
    }

    public string Subject { get; }

    public string Body { get; }
}
