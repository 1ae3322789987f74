// Stand-in for the catalogue engine: an object of the model over a stored object. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IModelObject : IPublisher, IIdentificable, IAbleToDie, IStoreable
{
    /// <summary> Marks the members computed from this object, so that they are computed again. </summary>
    void SignAllDerived();
}
