// Stand-in for the catalogue engine: ViewpointFactoryTableRowData, the data class of the viewpoint factory table row in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class ViewpointFactoryTableRowData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(ViewpointFactoryTableRowData));
        }
    }
}
