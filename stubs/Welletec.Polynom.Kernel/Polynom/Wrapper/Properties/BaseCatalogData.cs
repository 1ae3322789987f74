// Stand-in for the catalogue engine: BaseCatalogData, the data class of the base catalog in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class BaseCatalogData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(BaseCatalogData));
        }
    }
}
