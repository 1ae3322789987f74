// Stand-in for the catalogue engine: refusal to change an object that is kept permanently. Not the real engine.
namespace Welletec.Polynom.Engine.Core.Exceptions;

public class ChangePermanentObjectException : InvalidOperationException
{
    public ChangePermanentObjectException()
        : base("A permanent object cannot be changed.")
    {
    }
}
