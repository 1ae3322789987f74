// Stand-in for the catalogue engine: SimpleRowPropertyDefinitionItemData, the data class of the simple row property definition item in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class SimpleRowPropertyDefinitionItemData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(SimpleRowPropertyDefinitionItemData));
        }
    }
}
