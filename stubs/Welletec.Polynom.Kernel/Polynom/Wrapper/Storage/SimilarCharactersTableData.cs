// Stand-in for the catalogue engine: the data class of the stored similar characters table objects, with its run-time class. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Storage
{
    public class SimilarCharactersTableData
    {
        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(SimilarCharactersTableData));
        }
    }
}
