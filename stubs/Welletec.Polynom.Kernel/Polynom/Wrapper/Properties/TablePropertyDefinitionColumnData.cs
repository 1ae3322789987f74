// Stand-in for the catalogue engine: TablePropertyDefinitionColumnData, the data class of the table property definition column in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class TablePropertyDefinitionColumnData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(TablePropertyDefinitionColumnData));
        }
    }
}
