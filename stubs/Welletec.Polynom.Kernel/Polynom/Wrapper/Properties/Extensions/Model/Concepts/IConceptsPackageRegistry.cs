// Stand-in for the catalogue engine: IConceptsPackageRegistry, the concepts package registry contract of the property model (Concepts). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts
{
    public interface IConceptsPackageRegistry
    {
        IConcept PartLibComponentLibConcept { get; }

        IConcept PartLibComponentPresentationConcept { get; }
    }
}
