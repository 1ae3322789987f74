/*
 * Builds the operation that resets uniqueness in a table property column: the constructor asks the
 * column's wrapped property source for a model reset operation, follows it only if it publishes
 * events, and sets the column itself as the result.
 */
using System.Threading;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public partial class ResetIsUniqueInTablePropertyAsyncOperation
{
    /// <summary>
    /// The model operation of the property source does the work; this operation follows its
    /// progress through the subscription.
    /// </summary>
    public ResetIsUniqueInTablePropertyAsyncOperation(ITablePropertyDefinitionColumn tablePropertyDefinitionColumn, ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
        : base(ObjectType.ResetIsUniqueInTablePropertyAsyncOperation, subscriptionsManager, objectIdMapper, registry)
    {
        _cancellationTokenSource = new CancellationTokenSource();
        _modelAsyncOperation = tablePropertyDefinitionColumn.WrapperContractPropertySource.CreateResetIsUniqueAsyncOperation();
        // The subscription is made only when the model operation is a publisher; otherwise this
        // operation gets no events from it.
        if (_modelAsyncOperation is IPublisher publisher)
            MainPropertySubscriber.SubscribeTo(publisher);
        // Result is the column passed in, set at construction rather than produced by the work.
        Result = tablePropertyDefinitionColumn;
    }
}
