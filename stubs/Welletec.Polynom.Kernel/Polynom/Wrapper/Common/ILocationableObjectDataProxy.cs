// Stand-in for the catalogue engine: the data interface of the stored objects that can be found by their location, with its run-time interface. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Common
{
    public interface ILocationableObjectDataProxy
    {
        static IRunTimeInterface RunTimeInterface()
        {
            return (IRunTimeInterface)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(ILocationableObjectDataProxy));
        }
    }
}
