/*
 * Sets the default measure unit on every value of a contract property source. GetItemsToProcess
 * returns the wrapper's progress publishers for that change. ExecuteOverride performs the change,
 * going through the concept logger when the source is a concept property source.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public class SetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation
    : AsyncOperationWithProcessingItems<IContractPropertySource>
{
    private readonly IContractPropertySource _contractPropertySource;

    public SetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation(IContractPropertySource contractPropertySource,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper,
        IFullMdmRegistry registry)
        : base(ObjectType.SetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation, subscriptionsManager,
            objectIdMapper, registry)
    {
        _contractPropertySource = contractPropertySource;
    }

    /// <summary>
    /// The items are whatever publishers the wrapper reports for the measure-unit change; nothing
    /// is added or filtered here.
    /// </summary>
    protected override IList<IPublisher> GetItemsToProcess()
    {
        return _contractPropertySource.WrapperContractPropertySource
            .GetChangingMeasureUnitProgressPublishers();
    }

    protected override void ExecuteOverride()
    {
        // A local function, so the same call can be passed to the logger as a delegate or invoked
        // directly.
        void Action(Properties.Extensions.Model.Contracts.IContractPropertySource contractPropertySource)
        {
            contractPropertySource.SetDefaultMeasureUnitForAllValues();
        }

        // Concept property sources go through
        // LogConceptPropertySourceSettingDefaultMeasureUnitForAllValues with the delegate; any
        // other contract property source runs the call directly, without that logging.
        if (_contractPropertySource.WrapperContractPropertySource is
            Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource conceptPropertySource)
        {
            Registry.EventLoggersSource.ConceptLogger.LogConceptPropertySourceSettingDefaultMeasureUnitForAllValues(Action,
                conceptPropertySource);
        }
        else
        {
            Action(_contractPropertySource.WrapperContractPropertySource);
        }
    }
}
