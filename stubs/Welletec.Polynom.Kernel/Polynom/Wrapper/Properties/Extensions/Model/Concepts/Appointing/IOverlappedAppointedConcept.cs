// Stand-in for the catalogue engine: IOverlappedAppointedConcept, the overlapped appointed concept contract of the property model (Concepts.Appointing). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing
{
    public interface IOverlappedAppointedConcept : IModelObject
    {
        bool IsDisabled { get; set; }

        IConceptAppointer ConceptAppointer { get; }

        IAppointedConcept AppointedConcept { get; }
    }
}
