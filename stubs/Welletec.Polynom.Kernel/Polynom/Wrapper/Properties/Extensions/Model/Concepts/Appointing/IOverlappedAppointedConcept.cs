// Stand-in for the catalogue engine: IOverlappedAppointedConcept, the overlapped appointed concept contract of the property model (Concepts.Appointing). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing
{
    public interface IOverlappedAppointedConcept
    {
    }
}
