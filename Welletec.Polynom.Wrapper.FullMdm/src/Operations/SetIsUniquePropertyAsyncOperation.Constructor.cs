using System.Threading;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public partial class SetIsUniquePropertyAsyncOperation
{
    /// <summary>
    /// The model operation of the property source does the work; this operation follows its
    /// progress through the subscription.
    /// </summary>
    public SetIsUniquePropertyAsyncOperation(IContractPropertySource contractPropertySource, ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
        : base(ObjectType.SetIsUniquePropertyAsyncOperation, subscriptionsManager, objectIdMapper, registry)
    {
        _cancellationTokenSource = new CancellationTokenSource();
        _contractPropertySource = contractPropertySource;
        // A property of a contract has no table values whose uniqueness has to be reset first.
        _resetIsUniqueInTableModelAsyncOperation = null;
        _setIsUniqueModelAsyncOperation = contractPropertySource.WrapperContractPropertySource.CreateSetIsUniqueAsyncOperation();
        if (_setIsUniqueModelAsyncOperation is IPublisher publisher)
            MainPropertySubscriber.SubscribeTo(publisher);
        Result = contractPropertySource;
    }
}
