// Stand-in for the catalogue engine: IConceptManager, the concept manager contract of the property model (Concepts). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts
{
    public interface IConceptManager
    {
        IModelCollection<IConcept> RootConcepts { get; }
    }
}
