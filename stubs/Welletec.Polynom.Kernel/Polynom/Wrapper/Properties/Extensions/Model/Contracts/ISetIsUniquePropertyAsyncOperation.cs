// Stand-in for the catalogue engine: ISetIsUniquePropertyAsyncOperation, the set is unique property async operation contract of the property model (Contracts). Not the real engine.
using System.Threading;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface ISetIsUniquePropertyAsyncOperation
    {
        void Execute(CancellationToken cancellationToken);

        object Current { get; }

        object Max { get; }
    }
}
