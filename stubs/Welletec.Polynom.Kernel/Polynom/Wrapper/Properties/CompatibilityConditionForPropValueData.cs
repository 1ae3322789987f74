// Stand-in for the catalogue engine: CompatibilityConditionForPropValueData, the data class of the compatibility condition for prop value in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class CompatibilityConditionForPropValueData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(CompatibilityConditionForPropValueData));
        }
    }
}
