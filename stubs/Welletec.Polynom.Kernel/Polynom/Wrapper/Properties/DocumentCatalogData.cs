// Stand-in for the catalogue engine: DocumentCatalogData, the data class of the document catalog in the engine's model. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties
{
    public class DocumentCatalogData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(DocumentCatalogData));
        }
    }
}
