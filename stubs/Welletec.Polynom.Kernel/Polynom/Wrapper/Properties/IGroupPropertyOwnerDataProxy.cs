// Stand-in for the catalogue engine: the data interface of the stored group property owners, with its run-time interface. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
namespace Welletec.Polynom.Wrapper.Properties
{
    public interface IGroupPropertyOwnerDataProxy
    {
        static IRunTimeInterface RunTimeInterface()
        {
            return (IRunTimeInterface)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(IGroupPropertyOwnerDataProxy));
        }
    }
}
