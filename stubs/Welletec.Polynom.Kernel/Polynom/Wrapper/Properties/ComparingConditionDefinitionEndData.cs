// Stand-in for the catalogue engine: ComparingConditionDefinitionEndData, the data class of the comparing condition definition end in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class ComparingConditionDefinitionEndData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(ComparingConditionDefinitionEndData));
        }
    }
}
