// Stand-in for the catalogue engine: the base of a model's factories and registers. Not the real engine.
using Welletec.Polynom.Engine.Core.Interfaces;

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
}
