// Stand-in for the catalogue engine: the object manager's calls by the type of the program that a class describes. Not the real engine.
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Extensions;

public static class CoreObjectManagerExtensions
{
    /// <summary> Makes an object of the runtime class that describes <typeparamref name="T"/>. </summary>
    public static T Create<T>(this ICoreObjectManager objectManager, CoreObjectStorageType storageType, IDictionary<string, object> parameters)
        where T : ICoreObject
    {
        return (T)objectManager.Create(RunTimeClassOf<T>(), storageType, parameters);
    }

    /// <summary> The one object of the singleton class that describes <typeparamref name="T"/>. </summary>
    public static T Instance<T>(this ICoreObjectManager objectManager)
        where T : ICoreObject
    {
        return (T)objectManager.Instance(RunTimeClassOf<T>());
    }

    private static IRunTimeClass RunTimeClassOf<T>()
    {
        return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(T));
    }
}
