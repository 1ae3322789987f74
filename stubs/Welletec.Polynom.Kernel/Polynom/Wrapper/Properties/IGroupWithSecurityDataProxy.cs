// Stand-in for the catalogue engine: the data interface of the stored groups with security, with its run-time interface. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
namespace Welletec.Polynom.Wrapper.Properties
{
    public interface IGroupWithSecurityDataProxy
    {
        static IRunTimeInterface RunTimeInterface()
        {
            return (IRunTimeInterface)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(IGroupWithSecurityDataProxy));
        }
    }
}
