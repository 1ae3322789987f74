// Stand-in for the catalogue engine: an object of the model over a stored object. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IModelObject : IPublisher
{
}
