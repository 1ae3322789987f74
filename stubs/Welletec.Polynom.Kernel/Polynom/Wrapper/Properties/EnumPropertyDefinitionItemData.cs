// Stand-in for the catalogue engine: EnumPropertyDefinitionItemData, the data class of the enum property definition item in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class EnumPropertyDefinitionItemData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(EnumPropertyDefinitionItemData));
        }
    }
}
