// Stand-in for the catalogue engine: refusal because another session holds the storage exclusively. Not the real engine.
namespace Welletec.Polynom.Engine.Concurrency.Exceptions;

public class ExclusiveStateConcurrencyException : Exception
{
    public ExclusiveStateConcurrencyException()
        : base("The storage is held in exclusive mode by another session.")
    {
    }
}
