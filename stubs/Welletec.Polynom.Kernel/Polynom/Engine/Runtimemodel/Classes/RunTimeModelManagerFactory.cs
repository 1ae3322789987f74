// Stand-in for the catalogue engine: makes the runtime model manager and finds its classifiers. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

/// <summary>
/// Makes the runtime model manager and finds the classifiers of the current one, by the type they describe
/// or by their id.
/// </summary>
public static class RunTimeModelManagerFactory
{
    private static readonly Dictionary<string, short> TypeIds = new();

    private static RunTimeModelManager _current;

    /// <summary>
    /// The one space of type codes: the code of the type with the name, given the next free code on first use.
    /// Both the classes of the runtime model and the object id generator take their codes from here, so no two
    /// names share a code.
    /// </summary>
    public static short EnsureTypeId(string typeName)
    {
        lock (TypeIds)
        {
            if (!TypeIds.TryGetValue(typeName, out var typeId))
            {
                typeId = checked((short)(TypeIds.Count + 1));
                TypeIds.Add(typeName, typeId);
            }

            return typeId;
        }
    }

    /// <summary>
    /// Makes the manager of the given models; it becomes the one the lookups below search.
    /// </summary>
    public static IRunTimeModelManager Create(Guid hash, IEnumerable<IRunTimeModel> models)
    {
        var manager = new RunTimeModelManager(hash, models);
        _current = manager;
        return manager;
    }

    public static IRunTimeClassifier GetRunTimeClassifier(Type type)
    {
        return Find(t => t.Type == type, type.FullName);
    }

    public static IRunTimeInterface GetRunTimeInterface(Guid id)
    {
        return (IRunTimeInterface)Find(t => t is IRunTimeInterface && t.Id == id, id.ToString());
    }

    private static RunTimeClassifier Find(Func<RunTimeClassifier, bool> match, string what)
    {
        return _current?.Classifiers.OfType<RunTimeClassifier>().FirstOrDefault(match)
               ?? throw new InvalidOperationException($"The runtime model has no classifier for {what}.");
    }
}
