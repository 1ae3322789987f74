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

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer> SubAppointers { get; }

        bool IsReverseOrder { get; set; }

        IAppointedConcept GetAppointedConcept(IConcept arg0);

        IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept arg0);

        IAppointedConcept AddConcept(IConcept wrapperConcept);

        bool RemoveConcept(IConcept wrapperConcept);

        bool RemoveConceptAndItsOwnRealizations(IConcept wrapperConcept);


        Guid Id { get; }
    }
}
