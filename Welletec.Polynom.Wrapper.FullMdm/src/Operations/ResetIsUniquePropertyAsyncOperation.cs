/*
 * Resets the is-unique flag of a contract property source through a model-level operation, logged
 * as a concept change, and mirrors that operation's progress. Execute checks the flags first. It
 * then runs the model operation inside the concept logger with the token of the shared
 * cancellation source, discarding OperationAbortedException. OnEventProcessingOverride copies
 * Current and Max from the model operation when it reports them changed.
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

public partial class ResetIsUniquePropertyAsyncOperation : AsyncOperation<IContractPropertySource>
{
    private readonly CancellationTokenSource _cancellationTokenSource;
    private readonly IContractPropertySource _contractPropertySource;
    private readonly IResetIsUniquePropertyAsyncOperation _modelAsyncOperation;

    public override void Execute()
    {
        // Runs only when uniqueness is enabled and the source is currently unique; in any other
        // case nothing is logged and the model operation is never started.
        if (!_contractPropertySource.IsUniqueEnabled || !_contractPropertySource.IsUnique)
        {
            return;
        }

        try
        {
            // LogSetIsUniqueAsync receives the model run as a delegate plus the contract, the
            // property source and the flags true, false; SetIsUniquePropertyAsyncOperation passes
            // false, true instead.
            Registry.EventLoggersSource.ConceptLogger.LogSetIsUniqueAsync(() =>
            {
                var cancellationToken = _cancellationTokenSource.Token;
                _modelAsyncOperation.Execute(cancellationToken);
            }, _contractPropertySource.WrapperContractPropertySource.Contract,
                _contractPropertySource.WrapperContractPropertySource,
                true, false);
        }
        catch (OperationAbortedException)
        {
        }
    }

    protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
    {
        base.OnEventProcessingOverride(publisher, @event);

        if (Equals(publisher, _modelAsyncOperation))
        {
            switch (@event)
            {
                case PropertyChangedEvent propertyChanged:
                    switch (propertyChanged.PropertyName)
                    {
                        case nameof(_modelAsyncOperation.Current):
                            Current = _modelAsyncOperation.Current;
                            break;
                        case nameof(_modelAsyncOperation.Max):
                            Max = _modelAsyncOperation.Max;
                            break;
                    }

                    break;
            }
        }
    }
}
