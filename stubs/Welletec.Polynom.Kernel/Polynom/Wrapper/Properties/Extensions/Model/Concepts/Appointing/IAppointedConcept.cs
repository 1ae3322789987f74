// Stand-in for the catalogue engine: IAppointedConcept, the appointed concept contract of the property model (Concepts.Appointing). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing
{
    public interface IAppointedConcept : IModelObject
    {
        IConcept Concept { get; }

        bool IsMandatory { get; set; }

        IConceptAppointer ConceptAppointer { get; }

        bool IsInheritable { get; set; }

        int Position { get; set; }

        bool IsDisabled { get; set; }

        bool IsPredefined { get; }

        IOverlappedAppointedConcept GetOverlappedAppointedConcept(IConceptAppointer conceptAppointer);
    }
}
