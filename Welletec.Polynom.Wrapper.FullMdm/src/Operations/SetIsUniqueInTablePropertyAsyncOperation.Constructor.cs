using System.Threading;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public partial class SetIsUniqueInTablePropertyAsyncOperation
{
    /// <summary>
    /// The model operation of the property source does the work; this operation follows its
    /// progress through the subscription.
    /// </summary>
    public SetIsUniqueInTablePropertyAsyncOperation(ITablePropertyDefinitionColumn tablePropertyDefinitionColumn, ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
        : base(ObjectType.SetIsUniqueInTablePropertyAsyncOperation, subscriptionsManager, objectIdMapper, registry)
    {
        _cancellationTokenSource = new CancellationTokenSource();
        // Uniqueness in a table column is set on the column itself; nothing is reset before.
        _resetIsUniqueModelAsyncOperation = null;
        _setIsUniqueInTableModelAsyncOperation = tablePropertyDefinitionColumn.WrapperContractPropertySource.CreateSetIsUniqueAsyncOperation();
        if (_setIsUniqueInTableModelAsyncOperation is IPublisher publisher)
            MainPropertySubscriber.SubscribeTo(publisher);
        Result = tablePropertyDefinitionColumn;
    }
}
