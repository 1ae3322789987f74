// Stand-in for the catalogue engine: Viewpoint3dFactoryTableData, the data class of the viewpoint3d factory table in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class Viewpoint3dFactoryTableData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(Viewpoint3dFactoryTableData));
        }
    }
}
