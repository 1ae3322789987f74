// Stand-in for the catalogue engine: the fault a service call raises, carrying its fault contract type. Not the real engine.
namespace Welletec.Polynom.Api
{
    /// <summary>
    /// A fault raised by the engine, of the fault contract <typeparamref name="TDetail"/>.
    /// </summary>
    public class FaultException<TDetail> : Exception
    {
    }
}
