/*
 * Exception with no message or data; the Execute methods of the operations below catch and discard
 * it, so an aborted run ends without an error.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Operations.Exceptions;

public class OperationAbortedException : Exception
{
    public OperationAbortedException()
    {
    }
}
