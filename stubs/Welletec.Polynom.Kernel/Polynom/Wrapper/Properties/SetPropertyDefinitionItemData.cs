// Stand-in for the catalogue engine: SetPropertyDefinitionItemData, the data class of the set property definition item in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class SetPropertyDefinitionItemData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(SetPropertyDefinitionItemData));
        }
    }
}
