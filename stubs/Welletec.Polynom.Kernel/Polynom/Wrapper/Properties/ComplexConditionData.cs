// Stand-in for the catalogue engine: ComplexConditionData, the data class of the complex condition in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class ComplexConditionData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(ComplexConditionData));
        }
    }
}
