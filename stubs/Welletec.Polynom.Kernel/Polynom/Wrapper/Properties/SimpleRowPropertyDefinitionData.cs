// Stand-in for the catalogue engine: SimpleRowPropertyDefinitionData, the data class of the simple row property definition in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class SimpleRowPropertyDefinitionData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(SimpleRowPropertyDefinitionData));
        }
    }
}
