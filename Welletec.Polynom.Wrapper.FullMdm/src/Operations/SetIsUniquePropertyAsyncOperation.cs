/*
 * Turns on the is-unique flag of a contract property source, first running an optional reset model
 * operation, and reports the combined progress of both model operations. Execute runs them in
 * order inside the concept logger, sharing one cancellation token and discarding
 * OperationAbortedException. Property-changed events for Current or Max from either operation
 * recompute this operation's totals.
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
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public partial class SetIsUniquePropertyAsyncOperation : AsyncOperation<IContractPropertySource>
{
    private readonly CancellationTokenSource _cancellationTokenSource;
    private readonly IContractPropertySource _contractPropertySource;
    private readonly IResetIsUniquePropertyAsyncOperation _resetIsUniqueInTableModelAsyncOperation;
    private readonly ISetIsUniquePropertyAsyncOperation _setIsUniqueModelAsyncOperation;

    public override void Execute()
    {
        // Runs only when uniqueness is enabled and the source is not yet unique, the opposite of
        // the reset operation's guard; here both flags are read from the wrapper source.
        if (!_contractPropertySource.WrapperContractPropertySource.IsUniqueEnabled ||
            _contractPropertySource.WrapperContractPropertySource.IsUnique)
        {
            return;
        }

        try
        {
            // The whole two-step run is the logged delegate, and the flags false, true are passed
            // to LogSetIsUniqueAsync.
            Registry.EventLoggersSource.ConceptLogger.LogSetIsUniqueAsync(() =>
            {
                var cancellationToken = _cancellationTokenSource.Token;
                // A null reset operation is skipped; the set still runs unless cancellation has
                // been requested by the time the reset returns.
                _resetIsUniqueInTableModelAsyncOperation?.Execute(cancellationToken);
                if (!cancellationToken.IsCancellationRequested)
                {
                    _setIsUniqueModelAsyncOperation.Execute(cancellationToken);
                }
            }, _contractPropertySource.WrapperContractPropertySource.Contract,
                _contractPropertySource.WrapperContractPropertySource,
                false, true);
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
            if (Equals(publisher, _setIsUniqueModelAsyncOperation))
            {
                switch (propertyChanged.PropertyName)
                {
                    case nameof(_setIsUniqueModelAsyncOperation.Current):
                        UpdateCurrent();
                        break;
                    case nameof(_setIsUniqueModelAsyncOperation.Max):
                        UpdateMax();
                        break;
                }
            }

            if (Equals(publisher, _resetIsUniqueInTableModelAsyncOperation))
            {
                switch (propertyChanged.PropertyName)
                {
                    case nameof(_resetIsUniqueInTableModelAsyncOperation.Current):
                        UpdateCurrent();
                        break;
                    case nameof(_resetIsUniqueInTableModelAsyncOperation.Max):
                        UpdateMax();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Current is the sum over both operations, for example set Current 2 and reset Current 4 give
    /// 6; with no reset operation only the set's number counts.
    /// </summary>
    private void UpdateCurrent()
    {
        Current = _setIsUniqueModelAsyncOperation.Current +
                  (_resetIsUniqueInTableModelAsyncOperation?.Current ?? 0);
    }

    /// <summary>
    /// Max adds up the same way, so set Max 10 and reset Max 4 give 14, keeping Current and Max on
    /// one shared scale.
    /// </summary>
    private void UpdateMax()
    {
        Max = _setIsUniqueModelAsyncOperation.Max +
              (_resetIsUniqueInTableModelAsyncOperation?.Max ?? 0);
    }
}
