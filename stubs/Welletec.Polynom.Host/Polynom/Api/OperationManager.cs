// Stand-in for the catalogue engine: the asynchronous operations of a session. Not the real engine.
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Api
{
    /// <summary>
    /// Keeps the asynchronous operations registered with a session.
    /// </summary>
    public class OperationManager : IOperationManager
    {
        private readonly List<IAsyncOperation> _operations = [];

        public void AddOperation(IAsyncOperation asyncOperation)
        {
            lock (_operations)
            {
                _operations.Add(asyncOperation);
            }
        }
    }
}
