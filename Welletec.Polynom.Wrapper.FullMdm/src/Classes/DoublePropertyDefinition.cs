/*
 * Wraps a double-valued property definition from the wrapper model as a full-MDM API object,
 * passing storage type, write access, liveness and the measure entity through to the wrapped
 * definition. The constructor stores the wrapped object, subscribes to its state changes at
 * model-object priority and, when the ObjectType enum has a matching member, builds the identifier
 * from the wrapped object's id. The measure entity is resolved through the registry factory on
 * every read, and an edit is logged before it is written back. The remaining properties hand out
 * the same wrapped object typed as each model interface it serves.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Welletec.Polynom.Common.Subscriptions;
using IDoublePropertyDefinition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyDefinition;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class DoublePropertyDefinition : PropertyDefinition
{
    public DoublePropertyDefinition(IDoublePropertyDefinition wrapperDoublePropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper? objectIdMapper)
        : base(wrapperDoublePropertyDefinition, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperDoublePropertyDefinition = wrapperDoublePropertyDefinition;
    
        // The subscription is made before the identifier step, so it takes effect even when the
        // enum lookup below fails.
        MainPropertySubscriber.SubscribeTo(WrapperDoublePropertyDefinition, new(SubscriptionPriority.ModelObjectStateChange));

        // The enum is looked up by this class's own name; if ObjectType has no such member,
        // Identifier keeps whatever the base constructor assigned.
        if (Enum.TryParse(nameof(DoublePropertyDefinition), out ObjectType objectType))
        {
            Identifier = new ApiObjectIdentifier(objectType, WrapperDoublePropertyDefinition.ObjectId);
        }
    }

    /// <summary>
    /// Fetched from the registry on each access rather than held in a field.
    /// </summary>
    private PropertyDefinitionLogger PropertyDefinitionLogger
        => Registry.EventLoggersSource.PropertyDefinitionLogger;

    /// <summary>
    /// Null when no measure entity resolves, otherwise that entity's basic unit.
    /// </summary>
    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public override IMeasureUnit DefaultMeasureUnit
        => MeasureEntity?.BasicUnit;

    public override ObjectStorageType WrapperStorageType
        => WrapperDoublePropertyDefinition.StorageType.ToObjectStorageType(); 
        
    public override bool WrapperWriteAccess
        => WrapperDoublePropertyDefinition.WriteAccess; 

    /// <summary>
    /// Returns the operation the async operation registry creates for this definition, entity and
    /// unit; nothing on the definition is changed by this call itself.
    /// </summary>
    public IAsyncOperation ChangeMeasureEntityAsync(IMeasureEntity measureEntity, IMeasureUnit measureUnit)
        => Registry.AsyncOperationRegistry.CreateChangeMeasureEntityOfPropertyDefinitionAsyncOperation(this, measureEntity, measureUnit);

    [MetaMemberType(MemberTypes.RoleDefault)]
    public IMeasureEntity MeasureEntity
    {
        // Yields null when the factory result is not an IMeasureEntity, and the setter reads this
        // value, so it tolerates a null entity.
        get => Registry.Factory.Create(WrapperDoublePropertyDefinition.MeasureEntity) as IMeasureEntity;
        set
        {
            // Old and new values are compared as wrapped entities, so assigning the same entity
            // again, or null when none resolves, writes no log entry.
            var oldValue = MeasureEntity?.WrapperMeasureEntity;
            var newValue = value?.WrapperMeasureEntity;

            if (oldValue != newValue)
            {
                // The logger receives a delegate that assigns a value to the wrapped definition's
                // MeasureEntity, together with the field name and both the old and the new value.
                PropertyDefinitionLogger
                    .LogPropertyEditing(
                        (definition, _, newValue) => ((IDoublePropertyDefinition)definition).MeasureEntity = newValue,
                        WrapperDoublePropertyDefinition,
                        StringResources.MeasureEntity,
                        oldValue,
                        newValue);
            }

            // This assignment runs whether or not a change was logged above.
            WrapperDoublePropertyDefinition.MeasureEntity = value?.WrapperMeasureEntity;
        }
    }

    #region Вспомогательные

    public IDoublePropertyDefinition WrapperDoublePropertyDefinition { get; }
    /// <summary>
    /// This and the following members return the same wrapped object, each typed as a different
    /// model interface.
    /// </summary>
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition
        => WrapperDoublePropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject
        => WrapperDoublePropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject
        => WrapperDoublePropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject
        => WrapperDoublePropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember
        => WrapperDoublePropertyDefinition;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier
        => WrapperDoublePropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName
        => WrapperDoublePropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName
        => WrapperDoublePropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription
        => WrapperDoublePropertyDefinition;

    #endregion

    #region ApiObject

    public class DoubleValueData
    {
        public DoubleValueData()
        {
        }
    }

    #endregion

    /// <summary>
    /// Reports false when the wrapped object does not implement IAbleToDie.
    /// </summary>
    public override bool WrapperIsAlive()
        => (WrapperDoublePropertyDefinition as Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToDie)?.IsAlive ?? false;

    public override void WrapperSignAllDerived()
    {
        // The base marking runs first, then the wrapped object's own, which is skipped when it is
        // not an IModelObject.
        base.WrapperSignAllDerived();
        (WrapperDoublePropertyDefinition as Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelObject)?.SignAllDerived();
    }
}
