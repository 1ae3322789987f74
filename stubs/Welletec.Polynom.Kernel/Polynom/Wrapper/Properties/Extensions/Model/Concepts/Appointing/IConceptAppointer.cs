// Stand-in for the catalogue engine: IConceptAppointer, the concept appointer contract of the property model (Concepts.Appointing). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing
{
    public interface IConceptAppointer : IModelObject
    {
        IModelCollection<IAppointedConcept> AppointedConcepts { get; }

        IModelCollection<IAppointedConcept> AllAppointedConcepts { get; }

        IModelCollection<IAppointedConcept> EffectiveAppointedConcepts { get; }

        IModelCollection<IConcept> Concepts { get; }

        IConceptAppointer SuperAppointer { get; }

        IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer> SubAppointers { get; }

        bool IsReverseOrder { get; set; }

        IAppointedConcept GetAppointedConcept(IConcept concept);

        IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept);

        IAppointedConcept AddConcept(IConcept concept);

        bool RemoveConcept(IConcept concept);

        bool RemoveConceptAndItsOwnRealizations(IConcept concept);


        Guid Id { get; }
    }
}
