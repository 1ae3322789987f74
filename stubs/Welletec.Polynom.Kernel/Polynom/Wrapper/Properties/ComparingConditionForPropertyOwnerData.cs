// Stand-in for the catalogue engine: ComparingConditionForPropertyOwnerData, the data class of the comparing condition for property owner in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class ComparingConditionForPropertyOwnerData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(ComparingConditionForPropertyOwnerData));
        }
    }
}
