// Stand-in for the catalogue engine: IAppointedConcept, the appointed concept contract of the property model (Concepts.Appointing). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing
{
    public interface IAppointedConcept : IModelObject
    {
        IConcept Concept { get; }
    }
}
