// Stand-in for the catalogue engine: the factories and registers of a model. Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IModelRegistry
{
    /// <summary> The model object over the stored object with the identifier, or null. </summary>
    IModelObject GetObject(CoreObjectIdentifier identifier);

    /// <summary> The model object with the id among the objects of the classes, or null. </summary>
    IAbleToHaveId GetAbleToHaveIdObject(Guid objectId, IEnumerable<IRunTimeClass> implementors);
}
