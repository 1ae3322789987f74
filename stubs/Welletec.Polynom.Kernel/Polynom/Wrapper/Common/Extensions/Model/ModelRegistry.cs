// Stand-in for the catalogue engine: the base of a model's factories and registers. Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public abstract class ModelRegistry : IModelRegistry
{
    protected ModelRegistry(IModelObjectsFactory factory, ICoreObjectManager objectManager)
    {
        Factory = factory;
        ObjectManager = objectManager;
    }

    protected IModelObjectsFactory Factory { get; }

    protected ICoreObjectManager ObjectManager { get; }

    public IModelObject GetObject(CoreObjectIdentifier identifier)
    {
        var data = ObjectManager.GetObject(identifier);
        return data == null ? null : Factory.Create(data);
    }

    public IAbleToHaveId GetAbleToHaveIdObject(Guid objectId, IEnumerable<IRunTimeClass> implementors)
    {
        return implementors
            .SelectMany(ObjectManager.GetObjects)
            .Select(data => Factory.Create(data) as IAbleToHaveId)
            .FirstOrDefault(modelObject => modelObject != null && modelObject.Id == objectId);
    }
}
