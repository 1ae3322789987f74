// Stand-in for the catalogue engine: Viewpoint2dFactoryTableData, the data class of the viewpoint2d factory table in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class Viewpoint2dFactoryTableData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(Viewpoint2dFactoryTableData));
        }
    }
}
