// Stand-in for the catalogue engine: the notification options of a user. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IUserNotificationOptions : IModelObject
    {
    }
}
