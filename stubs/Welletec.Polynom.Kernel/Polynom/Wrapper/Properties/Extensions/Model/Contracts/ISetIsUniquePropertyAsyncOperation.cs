// Stand-in for the catalogue engine: ISetIsUniquePropertyAsyncOperation, the set is unique property async operation contract of the property model (Contracts). Not the real engine.
using System.Threading;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface ISetIsUniquePropertyAsyncOperation : IPublisher
    {
        void Execute(CancellationToken cancellationToken);

        int Current { get; }

        int Max { get; }

    }
}
