// Stand-in for the catalogue engine: EnumStringPropertyDefinitionData, the data class of the enum string property definition in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class EnumStringPropertyDefinitionData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(EnumStringPropertyDefinitionData));
        }
    }
}
