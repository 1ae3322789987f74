// Stand-in for the catalogue engine: what the stored objects that can be a user's favourite ones share. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Security
{
    public interface IAbleToBeFavoriteDataProxy
    {
        /// <summary> The interface in the runtime model, with the stored classes that realise it. </summary>
        static IRunTimeInterface RunTimeInterface()
        {
            return (IRunTimeInterface)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(IAbleToBeFavoriteDataProxy));
        }
    }
}
