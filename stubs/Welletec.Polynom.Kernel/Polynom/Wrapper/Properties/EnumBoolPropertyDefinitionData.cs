// Stand-in for the catalogue engine: EnumBoolPropertyDefinitionData, the data class of the enum bool property definition in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class EnumBoolPropertyDefinitionData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(EnumBoolPropertyDefinitionData));
        }
    }
}
