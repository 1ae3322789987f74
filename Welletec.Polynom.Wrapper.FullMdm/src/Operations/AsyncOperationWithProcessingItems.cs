/*
 * Base for asynchronous operations whose progress counts publishers that report they finished
 * processing. Execute first collects and subscribes to the items, fixing Max, and then runs the
 * subclass's ExecuteOverride. OnEventProcessing removes each reporting item and moves Current, and
 * an abort raised there ends the work quietly.
 */
using System.Collections.Generic;
using System.Linq;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Operations.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public abstract class AsyncOperationWithProcessingItems<T> : AsyncOperation<T> where T: class, IApiObject
{
    private IList<IPublisher> _itemsToProcess;

    protected abstract IList<IPublisher> GetItemsToProcess();

    protected abstract void ExecuteOverride();

    public AsyncOperationWithProcessingItems(ObjectType objectType, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : 
        base(objectType, subscriptionsManager, objectIdMapper, registry) { }

    protected void OnEventProcessing(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Event anEvent)
    {
        if (!(anEvent is AsyncOperationItemProcessedEvent))
        {
            return;
        }

        _itemsToProcess.Remove(publisher);

        if (Aborted)
        {
            throw new OperationAbortedException();
        }

        // Current counts removed items: with Max 10, after three distinct items report, seven
        // remain and Current becomes 3; a repeated report removes nothing and leaves Current
        // unchanged.
        Current = Max - _itemsToProcess.Count;
    }

    protected void InitOperation()
    {
        // Distinct drops repeated publishers, so each is subscribed once and Max counts it once.
        _itemsToProcess = GetItemsToProcess().Distinct().ToList();
        foreach(var item in _itemsToProcess)
        {
            OnSubscribeToChanged(item);
        }

        Max = _itemsToProcess.Count;
    }

    public override void Execute()
    {
        InitOperation();
        try
        {
            // An OperationAbortedException thrown while ExecuteOverride runs, such as the one
            // OnEventProcessing raises, is swallowed, so an aborted run returns normally.
            ExecuteOverride();
        }
        catch (OperationAbortedException)
        {
        }
    }

    protected void AfterExecuteOverride()
    {

    }
}
