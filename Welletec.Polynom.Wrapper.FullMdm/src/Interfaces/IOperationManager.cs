/*
 * Accepts asynchronous operations, handed to it one at a time through AddOperation.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    public interface IOperationManager
    {
        void AddOperation(IAsyncOperation asyncOperation);
    }
}
