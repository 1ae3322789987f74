/*
 * Makes a table property column unique by running up to two model-level operations in order, an
 * optional reset followed by the set, and reports their combined progress. Both operations share
 * one cancellation token from the same source, and an OperationAbortedException from either one
 * ends Execute quietly. Property-changed events for Current or Max from either model operation
 * recompute this operation's Current and Max as sums.
 */
using System.Threading;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Operations.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public partial class SetIsUniqueInTablePropertyAsyncOperation : AsyncOperation<ITablePropertyDefinitionColumn>
{
    private readonly CancellationTokenSource _cancellationTokenSource;
    private readonly IResetIsUniquePropertyAsyncOperation _resetIsUniqueModelAsyncOperation;
    private readonly ISetIsUniquePropertyAsyncOperation _setIsUniqueInTableModelAsyncOperation;

    public override void Execute()
    {
        try
        {
            var cancellationToken = _cancellationTokenSource.Token;
            // The reset operation may be null, in which case only the set runs; the set operation
            // is called without a null check.
            _resetIsUniqueModelAsyncOperation?.Execute(cancellationToken);
            // If cancellation has been requested by the time the reset returns, the set is skipped
            // and Execute returns normally.
            if (!cancellationToken.IsCancellationRequested)
            {
                _setIsUniqueInTableModelAsyncOperation.Execute(cancellationToken);
            }
        }
        catch (OperationAbortedException)
        {
        }
    }

    protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
    {
        base.OnEventProcessingOverride(publisher, @event);

        if (@event is PropertyChangedEvent propertyChanged)
        {
            if (Equals(publisher, _setIsUniqueInTableModelAsyncOperation))
            {
                switch (propertyChanged.PropertyName)
                {
                    case nameof(_setIsUniqueInTableModelAsyncOperation.Current):
                        UpdateCurrent();
                        break;
                    case nameof(_setIsUniqueInTableModelAsyncOperation.Max):
                        UpdateMax();
                        break;
                }
            }

            if (Equals(publisher, _resetIsUniqueModelAsyncOperation))
            {
                switch (propertyChanged.PropertyName)
                {
                    case nameof(_resetIsUniqueModelAsyncOperation.Current):
                        UpdateCurrent();
                        break;
                    case nameof(_resetIsUniqueModelAsyncOperation.Max):
                        UpdateMax();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Sums both operations so progress spans both runs; for example, set Current 3 plus reset
    /// Current 5 gives 8, and with no reset operation the null-coalescing 0 leaves just the set's
    /// value.
    /// </summary>
    private void UpdateCurrent()
    {
        Current = _setIsUniqueInTableModelAsyncOperation.Current +
                  (_resetIsUniqueModelAsyncOperation?.Current ?? 0);
    }

    private void UpdateMax()
    {
        Max = _setIsUniqueInTableModelAsyncOperation.Max +
              (_resetIsUniqueModelAsyncOperation?.Max ?? 0);
    }
}
