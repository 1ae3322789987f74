// Stand-in for the catalogue engine: NestedContractPropertySourceWrapperData, the data class of the nested contract property source wrapper in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class NestedContractPropertySourceWrapperData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(NestedContractPropertySourceWrapperData));
        }
    }
}
