// Stand-in for the catalogue engine: CompatibilityConditionData, the data class of the compatibility condition in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class CompatibilityConditionData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(CompatibilityConditionData));
        }
    }
}
