// Stand-in for the catalogue engine: the data interface of the stored serial number owners, with its run-time interface. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
namespace Welletec.Polynom.Wrapper.Properties
{
    public interface ISerialNumberOwnerDataProxy
    {
        static IRunTimeInterface RunTimeInterface()
        {
            return (IRunTimeInterface)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(ISerialNumberOwnerDataProxy));
        }
    }
}
