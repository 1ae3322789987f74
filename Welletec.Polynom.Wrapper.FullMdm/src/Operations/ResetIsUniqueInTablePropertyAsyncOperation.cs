/*
 * Runs a model-level reset-is-unique operation for a table property column and mirrors its
 * progress. Execute passes the token of the shared cancellation source to the model operation and
 * discards OperationAbortedException, so an aborted run returns normally.
 * OnEventProcessingOverride copies the model operation's Current and Max into this operation each
 * time it reports a change to one of them.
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

public partial class ResetIsUniqueInTablePropertyAsyncOperation : AsyncOperation<ITablePropertyDefinitionColumn>
{
    private readonly CancellationTokenSource _cancellationTokenSource;
    private readonly IResetIsUniquePropertyAsyncOperation _modelAsyncOperation;

    public override void Execute()
    {
        try
        {
            var cancellationToken = _cancellationTokenSource.Token;
            _modelAsyncOperation.Execute(cancellationToken);
        }
        catch (OperationAbortedException)
        {
        }
    }

    protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
    {
        base.OnEventProcessingOverride(publisher, @event);

        // Only events from the wrapped model operation are mirrored; nameof gives the plain names
        // Current and Max, which are compared with PropertyName, and every other event gets only
        // the base handling.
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
