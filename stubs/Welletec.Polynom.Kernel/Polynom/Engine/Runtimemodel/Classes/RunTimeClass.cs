// Stand-in for the catalogue engine: a class of the runtime model, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimeClass : RunTimeClassifier, IRunTimeClass, IIdentificable
{
    public bool IsAbstract { get; set; }

    public bool IsPersistent { get; set; }

    public bool CanBeReference { get; set; }

    public IRunTimeAssociation Association { get; set; }

    public bool IsAssociation => Association != null;

    public IEnumerable<IRunTimeIndex> Indexes { get; set; } = [];

    public IEnumerable<IRunTimeClass> AllSuperClasses { get; set; } = [];

    public IEnumerable<IRunTimeClass> AllSubClasses { get; set; } = [];

    public short TypeId => ShortClassId;

    public int ObjectId { get; set; }

    public IRunTimeIndex GetIndex(params IRunTimeClassifierMember[] members)
    {
        return Indexes.FirstOrDefault(t => t.Members.SequenceEqual(members));
    }
}
