// Stand-in for the catalogue engine: the in-memory manager of a session's stored objects. Not the real engine.
using System.Reflection;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Core.Entity.Object;

/// <summary>
/// Makes the stored objects of a session (an instance of the class's type, with an id from the generator), keeps
/// them by identifier until they are deleted, and finds them again.
/// </summary>
public class CoreObjectManager : ICoreObjectManager
{
    private readonly Dictionary<CoreObjectIdentifier, ICoreObject> _objects = new();

    private readonly Dictionary<short, ICoreObject> _instances = new();

    private readonly IObjectIdGenerator _objectIdGenerator;

    public CoreObjectManager(IRunTimeModelManager modelManager, IObjectIdGenerator objectIdGenerator)
    {
        ModelManager = modelManager;
        _objectIdGenerator = objectIdGenerator;
    }

    public IRunTimeModelManager ModelManager { get; }

    public bool IsNeedSave { get; private set; }

    public ICoreObject Create(IRunTimeClass runTimeClass, CoreObjectStorageType storageType, IDictionary<string, object> parameters)
    {
        var type = ((RunTimeClassifier)runTimeClass).Type
                   ?? throw new InvalidOperationException($"The class {runTimeClass} has no type to make objects of.");
        var identifier = CoreObjectIdentifier.Create(runTimeClass.ShortClassId, _objectIdGenerator.GetNextObjectId(runTimeClass.ShortClassId));
        var coreObject = (CoreObject)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
            [this, runTimeClass, identifier, storageType, ObjectState.Undefined], null);
        if (parameters != null)
        {
            foreach (var parameter in parameters)
            {
                coreObject.SetInitialValue(runTimeClass[parameter.Key], parameter.Value);
            }
        }

        lock (_objects)
        {
            _objects.Add(identifier, coreObject);
            IsNeedSave = true;
        }

        return coreObject;
    }

    public ICoreObject Instance(IRunTimeClass runTimeClass)
    {
        lock (_instances)
        {
            if (!_instances.TryGetValue(runTimeClass.ShortClassId, out var instance))
            {
                instance = Create(runTimeClass, CoreObjectStorageType.Persistent, null);
                _instances.Add(runTimeClass.ShortClassId, instance);
            }

            return instance;
        }
    }

    public void Delete(ICoreObject coreObject)
    {
        lock (_objects)
        {
            IsNeedSave |= _objects.Remove(((CoreObject)coreObject).Identifier);
        }
    }

    public ICoreObject GetObject(CoreObjectIdentifier identifier)
    {
        lock (_objects)
        {
            return _objects.GetValueOrDefault(identifier);
        }
    }

    public IEnumerable<ICoreObject> GetObjects(IRunTimeClass runTimeClass)
    {
        lock (_objects)
        {
            return _objects.Values.Where(t => ((CoreObject)t).Class.ShortClassId == runTimeClass.ShortClassId).ToList();
        }
    }
}
