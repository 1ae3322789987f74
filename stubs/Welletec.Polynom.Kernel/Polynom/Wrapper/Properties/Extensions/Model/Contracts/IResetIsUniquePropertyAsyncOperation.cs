// Stand-in for the catalogue engine: IResetIsUniquePropertyAsyncOperation, the reset is unique property async operation contract of the property model (Contracts). Not the real engine.
using System.Threading;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface IResetIsUniquePropertyAsyncOperation : IPublisher
    {
        int Current { get; }

        int Max { get; }

        void Execute(CancellationToken cancellationToken);

    }
}
