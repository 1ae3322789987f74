// Stand-in for the catalogue engine: the manager of a session's stored objects. Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Core.Interfaces;

public interface ICoreObjectManager : ICoreObjectManagerBase
{
    /// <summary> Whether objects were made or deleted since the manager was made. </summary>
    bool IsNeedSave { get; }

    /// <summary>
    /// Makes an object of the class; <paramref name="parameters"/> give the first values of its members, by
    /// member name.
    /// </summary>
    ICoreObject Create(IRunTimeClass runTimeClass, CoreObjectStorageType storageType, IDictionary<string, object> parameters);

    /// <summary> The one object of a singleton class, made on first use. </summary>
    ICoreObject Instance(IRunTimeClass runTimeClass);

    void Delete(ICoreObject coreObject);

    /// <summary> The stored object with the identifier, or null. </summary>
    ICoreObject GetObject(CoreObjectIdentifier identifier);

    /// <summary> The stored objects of the class. </summary>
    IEnumerable<ICoreObject> GetObjects(IRunTimeClass runTimeClass);
}
