// Stand-in for the catalogue engine: OverlappedAppointedConceptData, the data class of the overlapped appointed concept in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class OverlappedAppointedConceptData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(OverlappedAppointedConceptData));
        }
    }
}
