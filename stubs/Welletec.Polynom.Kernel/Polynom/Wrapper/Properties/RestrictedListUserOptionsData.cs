// Stand-in for the catalogue engine: RestrictedListUserOptionsData, the data class of the restricted list user options in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class RestrictedListUserOptionsData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(RestrictedListUserOptionsData));
        }
    }
}
