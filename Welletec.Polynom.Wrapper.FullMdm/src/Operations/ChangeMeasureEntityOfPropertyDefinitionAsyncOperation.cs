/*
 * Changes a numeric property definition's measure entity and unit as an asynchronous operation.
 * GetItemsToProcess hands the base class a publisher list taken from the wrapped definition, and
 * ExecuteOverride makes the change through the property definition logger. When the change is
 * done, Result holds the requested measure entity.
 */
using System.Collections.Generic;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Operations.Exceptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

/// <summary>
/// Changes the measure entity and unit of a numeric property definition, counting progress over the
/// publishers the definition supplies.
/// </summary>
public class ChangeMeasureEntityOfPropertyDefinitionAsyncOperation : AsyncOperationWithProcessingItems<IMeasureEntity>
{
    private readonly IDoublePropertyDefinition _doublePropertyDefinition;
    private readonly IMeasureEntity _measureEntity;
    private readonly IMeasureUnit _measureUnit;

    public ChangeMeasureEntityOfPropertyDefinitionAsyncOperation(IDoublePropertyDefinition doublePropertyDefinition,
        IMeasureEntity measureEntity, IMeasureUnit measureUnit, ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
        : base(ObjectType.ChangeMeasureEntityOfPropertyDefinitionAsyncOperation, subscriptionsManager, objectIdMapper,
            registry)
    {
        _doublePropertyDefinition = doublePropertyDefinition;
        _measureEntity = measureEntity;
        _measureUnit = measureUnit;
    }

    protected override IList<IPublisher> GetItemsToProcess()
    {
        // The publisher list is not built here; the wrapped definition supplies it for the measure
        // entity change.
        return _doublePropertyDefinition.WrapperDoublePropertyDefinition.GetChangingMeasureEntityProgressPublishers();
    }

    protected override void ExecuteOverride()
    {
        // The change runs inside the logging callback with the new entity, the current entity and
        // the new unit.
        Registry.EventLoggersSource.PropertyDefinitionLogger.LogChangingMeasureEntity((doublePropertyDefinition,
                measureEntityLog, measureUnitLog) =>
            {
                // The definition changes only when the logger invokes this callback, using the
                // arguments the logger passes in rather than the fields directly.
                doublePropertyDefinition.ChangeMeasureEntity(measureEntityLog, measureUnitLog);
            },
            _doublePropertyDefinition.WrapperDoublePropertyDefinition,
            _measureEntity.WrapperMeasureEntity,
            _doublePropertyDefinition.WrapperDoublePropertyDefinition.MeasureEntity,
            _measureUnit.WrapperMeasureUnit);

        // Result is the measure entity passed to the constructor, not one read back from the
        // definition after the change.
        Result = _measureEntity;
    }
}
