// Stand-in for the catalogue engine: the runtime model of a storage, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimeModelManager : IRunTimeModelManager
{
    public RunTimeModelManager(Guid hash, IEnumerable<IRunTimeModel> models)
    {
        Hash = hash;
        Models = models.ToList();
    }

    public Guid Hash { get; }

    public IEnumerable<IRunTimeModel> Models { get; }

    /// <summary>
    /// Every class and interface of every package of the models.
    /// </summary>
    public IEnumerable<IRunTimeClassifier> Classifiers => Models.SelectMany(ClassifiersOf);

    public bool TryGetClass(short shortClassId, out IRunTimeClass runTimeClass)
    {
        runTimeClass = Classifiers.OfType<IRunTimeClass>().FirstOrDefault(t => t.ShortClassId == shortClassId);
        return runTimeClass != null;
    }

    public bool TryGetClassifier(short shortClassId, out IRunTimeClassifier classifier)
    {
        classifier = Classifiers.FirstOrDefault(t => t.ShortClassId == shortClassId);
        return classifier != null;
    }

    private static IEnumerable<IRunTimeClassifier> ClassifiersOf(IRunTimePackage package)
    {
        return package.Classes.Cast<IRunTimeClassifier>()
                      .Concat(package.Interfaces)
                      .Concat(package.Packages.SelectMany(ClassifiersOf));
    }
}
