/*
 * Exposes an engine property definition, held in WrapperPropertyDefinition, as an API object.
 * Reads are forwarded to it and converted through EnumConverter or Registry.Factory. Edits to
 * name, code, description, group and deletion are handed as lambdas to PropertyDefinitionLogger.
 * Value assignment runs from the contract-based AssignPropertyValue through an overload that works
 * out the measure unit and turns the data into a proxy or registry value, down to
 * InnerAssignPropertyValue. That method builds the owner's property, compares old and new, and
 * logs any change via PropertyOwnerLogger. IsValueValidByUniqueness follows the same path but only
 * checks, and derived classes supply the ApiPropValueData conversions.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using IAbleToHaveChangeableName = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName;
using IAbleToHaveDescription = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription;
using IAbleToHaveName = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName;
using IAbsoluteCodeableApiObject = Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject;
using IBaseGroupMember = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember;
using ICodeableApiObject = Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject;
using IContract = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract;
using IMeasureUnit = Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit;
using IPropertyDefinition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition;
using IPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner;
using IPropertyQualifier = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier;
using IPropertyValue = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue;
using IPropertyValueOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner;
using IPropertyDefinitionMetadata = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinitionMetadata;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;
using IDoublePropertyDefinition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyDefinition;
using IContractPropertySource = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource;
using ITablePropertyRow = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal abstract partial class PropertyDefinition
    : ApiObject,
      Interfaces.IPropertyDefinition,
      IDeleteableApiObject,
      Interfaces.ICodeableApiObject,
      Interfaces.IAbsoluteCodeableApiObject,
      Interfaces.IBaseGroupMember,
      Interfaces.IPropertyQualifier,
      Interfaces.IAbleToHaveId,
      Interfaces.IAbleToHaveChangeableName,
      Interfaces.IAbleToHaveName,
      Interfaces.IAbleToHaveDescription
{
    #region Конструкторы

    /// <summary>
    /// The engine definition is stored before subscribing and before building the identifier, since
    /// both read WrapperPropertyDefinition. The identifier is built only if Enums.ObjectType has a
    /// member named PropertyDefinition; otherwise this constructor leaves Identifier untouched.
    /// </summary>
    public PropertyDefinition(
                IPropertyDefinition wrapperPropertyDefinition,
                IFullMdmRegistry registry,
                ISubscriptionsManager subscriptionsManager,
                IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry)
    {
        WrapperPropertyDefinition = wrapperPropertyDefinition;
        MainPropertySubscriber.SubscribeTo(WrapperPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Model));

        // Создаем Id
        if(Enum.TryParse("PropertyDefinition", out Enums.ObjectType objectType))
        {
            // The identifier pairs the object type with the engine's ObjectId, not with the Guid
            // Id exposed further down.
            Identifier = new ApiObjectIdentifier(objectType, WrapperPropertyDefinition.ObjectId);
        }
    }

    #endregion

    #region Реализация IPropertyDefinition

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.DefaultMeasureUnit" />
    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public virtual Interfaces.IMeasureUnit? DefaultMeasureUnit
    {
        // This base getter always reports no default unit; derived definitions can override it
        // because it is virtual.
        get { return null; }
    }

    #endregion

    #region Свойства

    /// <summary>
    /// Both loggers are fetched from the registry on every access rather than cached, so they
    /// follow whatever EventLoggersSource holds at the moment of use.
    /// </summary>
    private PropertyDefinitionLogger PropertyDefinitionLogger => Registry.EventLoggersSource.PropertyDefinitionLogger;

    private PropertyOwnerLogger PropertyOwnerLogger => Registry.EventLoggersSource.PropertyOwnerLogger;

    #endregion

    #region Реализация IPropertyDefinitionInternal

    /// <summary>
    /// These three conversions between engine value data and ApiPropValueData depend on the
    /// concrete property type, so each derived definition must supply them.
    /// </summary>
    public abstract ApiPropValueData? ToApiPropValueData(IPropertyValueData? propertyValue);

    public abstract ApiPropValueData? ToApiPropValueDataSerialize(IPropertyValueData? propertyValue);

    public abstract IPropertyValueData? ToApiPropValueDataDeserializeInternal(object? propertyValue);

    #endregion

    #region Реализация IStorageable

    public override Enums.ObjectStorageType WrapperStorageType
    {
        get
        {
            // The engine's storage type enum is mapped to the API enum by EnumConverter on every
            // read.
            return EnumConverter.ToObjectStorageType(WrapperPropertyDefinition.StorageType);
        }
    }

    #endregion

    #region Реализация ISecurityApiObject

    public override bool WrapperWriteAccess
    {
        get
        {
            return WrapperPropertyDefinition.WriteAccess;
        }
    }

    #endregion

    #region Реализация IPropertyDefinition

    public IReadOnlyList<IStatisticItem> Statistic
    {
        get
        {
            // Each engine statistic item is wrapped through the factory into a new list on every
            // read; the returned list does not grow or shrink with later engine changes.
            return WrapperPropertyDefinition.Statistic.Select(s => Registry.Factory.CreateStatisticItem(s)).ToList();
        }
    }

    #endregion

    #region Реализация IPropertyDefinition

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.DefaultPropertyValue" />
    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public IPropertyValueData? DefaultPropertyValue
    {
        // The engine's default value of the definition, none if it gives none.
        get => WrapperPropertyDefinition.CreateDefaultPropertyValueProxy() is PropertyValueProxy proxy ? Registry.Factory.CreatePropertyValueData(proxy) : null;
    }

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.CheckPropValueExists(int, Guid)" />
    [GenerationOptions(GenerationOptions.ShouldNotBeGeneratedInApi)]
    public bool CheckPropValueExists(int hash, Guid bigHash)
    {
        // The lookup by both the int hash and the Guid hash is delegated to the registry, scoped
        // to this definition's engine object.
        return Registry.PropertiesModelRegistry.CheckPropValueExists(WrapperPropertyDefinition, hash, bigHash);
    }

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.GetMetadata()" />
    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public IPropertyDefinitionMetadata? GetMetadata()
    {
        // A new metadata object is built on each call from the current Type and the engine's Meta.
        return new Classes.PropertyDefinitionMetadata(Type, WrapperPropertyDefinition.Meta);
    }

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.CanChangeType(Enums.PropertyType)" />
    public bool CanChangeType(Enums.PropertyType newType)
    {
        // The API enum is converted to the engine's property type enum before the MDM manager is
        // asked whether the change is allowed.
        return Registry.PropertiesModelRegistry.MdmPackageRegistry.MdmManager.CanChangeType(
            WrapperPropertyDefinition,
            EnumConverter.FromPropertyType(newType));
    }

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.AssignPropertyValue(Interfaces.IPropertyValueOwner, Interfaces.IContract?, IPropertyValueData?)" />
    public Interfaces.IPropertyValue? AssignPropertyValue(
            Interfaces.IPropertyValueOwner owner,
            Interfaces.IContract? contract,
            IPropertyValueData? data)
    {
        // Without a contract, the definition itself serves as the qualifier. With a contract,
        // DetectNotLinkedPropertyQualifier picks the qualifier for this definition under that
        // contract. IsValueValidByUniqueness resolves its qualifier the same way, so a check and
        // an assignment address the same owner property.
        var originalPropertyQualifier = contract != null
            ? Registry.PropertiesModelRegistry.OwnershipPackageRegistry.DetectNotLinkedPropertyQualifier(contract.WrapperContract, WrapperPropertyDefinition)
            : (IPropertyQualifier)WrapperPropertyDefinition;

        // The measure unit that the data-level overload settles on is discarded here; only the
        // engine value is kept.
        var propertyValue = AssignPropertyValue(owner.WrapperPropertyValueOwner, originalPropertyQualifier, data, out _);
        // The factory wraps the engine value in its API type, and the cast expects that wrapper to
        // be an IPropertyValue.
        return (Interfaces.IPropertyValue?)Registry.Factory.Create(propertyValue);
    }

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.CheckHasValues" />
    [GenerationOptions(GenerationOptions.ShouldNotBeGeneratedInApi)]
    public bool CheckHasValues()
    {
        return WrapperPropertyDefinition.HasValues;
    }

    /// <summary>
    /// This reads the same engine flag as CheckHasValues but is exposed as a derived member for the
    /// API.
    /// </summary>
    [MetaMemberType(MemberTypes.Derived)]
    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public bool HasValues
    {
        get { return WrapperPropertyDefinition.HasValues; }
    }

    #endregion

    #region Реализация IAbleToHaveChangeableName

    /// <inheritdoc cref="Interfaces.IAbleToHaveChangeableName.Name" />
    public string Name
    {
        get
        {
            return WrapperPropertyDefinition.Name;
        }

        set
        {
            // The setter compares first, so assigning the current name writes no log entry and
            // does not touch the engine. For example, if the name is A and the caller sets A,
            // nothing happens; setting B passes old A and new B to the logger.
            var oldValue = Name;
            var newValue = value;

            if (oldValue != newValue)
            {
                // The lambda performs the actual engine write, so the logger controls when it
                // runs. Its middle parameter, the old value, is unused.
                PropertyDefinitionLogger.LogPropertyEditing<string>(
                    (propertyDefinition, _, newValue) => { propertyDefinition.Name = newValue; },
                    WrapperPropertyDefinition,
                    StringResources.Name,
                    oldValue,
                    newValue);
            }
        }
    }

    #endregion

    #region Реализация ICodeableApiObject

    /// <inheritdoc cref="Interfaces.ICodeableApiObject.Code" />
    public string Code
    {
        get
        {
            return WrapperPropertyDefinition.Code;
        }

        set
        {
            // This follows the same compare-then-log pattern as Name, with StringResources.Code as
            // the label handed to the log.
            var oldValue = Code;
            var newValue = value;

            if (oldValue != newValue)
            {
                PropertyDefinitionLogger.LogPropertyEditing<string>(
                    (propertyDefinition, _, newValue) => { propertyDefinition.Code = newValue; },
                    WrapperPropertyDefinition,
                    StringResources.Code,
                    oldValue,
                    newValue);
            }
        }
    }

    #endregion

    #region Реализация IAbleToHaveDescription

    /// <inheritdoc cref="Interfaces.IAbleToHaveDescription.Description" />
    [GenerationOptions(GenerationOptions.IsRtf)]
    public string? Description
    {
        get
        {
            return WrapperPropertyDefinition.Description;
        }

        set
        {
            var oldValue = Description;
            var newValue = value;

            // String inequality treats null and empty as different, so changing a null description
            // to an empty string still counts as a change and is logged.
            if (oldValue != newValue)
            {
                // Unlike Name and Code, the description goes through
                // LogPropertyEditingWithoutValues, which still receives the old and new text along
                // with the write lambda.
                PropertyDefinitionLogger.LogPropertyEditingWithoutValues<string>(
                    (propertyDefinition, _, newValue) => { propertyDefinition.Description = newValue; },
                    WrapperPropertyDefinition,
                    StringResources.Description,
                    oldValue,
                    newValue);
            }
        }
    }

    #endregion

    #region Реализация IDeleteableApiObject

    /// <inheritdoc cref="IDeleteableApiObject.Delete" />
    public void Delete()
    {
        // The engine delete is wrapped in an action and passed to the logger together with the
        // engine object, so recording and deleting go through one call.
        PropertyDefinitionLogger.LogDeleting(() =>
        {
            WrapperPropertyDefinition.Delete();
        },
        WrapperPropertyDefinition);
    }

    #endregion

    #region Реализация IBaseGroupMember

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.MoveTo(Interfaces.IPropDefGroup)" />
    [MetaOperationOptions(OperationOptions.Unsafe)]
    public void MoveTo(Interfaces.IPropDefGroup destinationPropDefGroup)
    {
        // The current engine group is logged as the old value and the destination's engine group
        // as the new one, and the lambda performs the move. destinationPropDefGroup must not be
        // null, because its WrapperPropDefGroup is read directly.
        PropertyDefinitionLogger.LogMoving(
            (propertyDefinition, _, newValue) => { propertyDefinition.MoveTo(newValue); },
            WrapperPropertyDefinition,
            WrapperPropertyDefinition.OwnerGroup,
            destinationPropDefGroup.WrapperPropDefGroup);
    }

    #endregion

    #region Реализация IPropertyQualifier

    /// <inheritdoc cref="Interfaces.IPropertyQualifier.ContractsWhereThisPropertyDefinitionIsUsed" />
    [GenerationOptions(GenerationOptions.ShouldBeNotifiable)]
    public IModelCollection<Interfaces.IContract> ContractsWhereThisPropertyDefinitionIsUsed
    {
        get
        {
            // The wrapping collection member is created on first read and then reused, so every
            // later read returns the same collection. The string passed in matches this property's
            // name.
            _contractsWhereThisPropertyDefinitionIsUsedMember ??= Registry.Factory.CreateCollectionMember<IContract, Interfaces.IContract>(
            WrapperPropertyDefinition.ContractsWhereThisPropertyDefinitionIsUsed,
            this, "ContractsWhereThisPropertyDefinitionIsUsed");

            return _contractsWhereThisPropertyDefinitionIsUsedMember.Collection;
        }
    }

    /// <summary>
    /// This is filled lazily by ContractsWhereThisPropertyDefinitionIsUsed and stays null until
    /// that getter is first read.
    /// </summary>
    private ICollectionWrappingMember<Interfaces.IContract>? _contractsWhereThisPropertyDefinitionIsUsedMember = null;

    /// <inheritdoc cref="Interfaces.IPropertyQualifier.Type" />
    public Enums.PropertyType Type
    {
        get
        {
            return EnumConverter.ToPropertyType(WrapperPropertyDefinition.Type);
        }
    }

    #endregion

    #region Реализация IAbsoluteCodeableApiObject

    /// <inheritdoc cref="Interfaces.IAbsoluteCodeableApiObject.OwnerGroup" />
    [MetaMemberType(MemberTypes.Role)]
    public Interfaces.IPropDefGroup? OwnerGroup
    {
        get
        {
            // The factory result is cast with as, so if it is not an IPropDefGroup the getter
            // yields null instead of throwing.
            return Registry.Factory.Create(WrapperPropertyDefinition.OwnerGroup) as Interfaces.IPropDefGroup;
        }

        set
        {
            // Assigning null clears the engine group, because the null-conditional access passes
            // null through.
            WrapperPropertyDefinition.OwnerGroup = value?.WrapperPropDefGroup;
        }
    }

    #endregion

    #region Реализация IAbsoluteCodeableApiObject

    /// <inheritdoc cref="Interfaces.IAbsoluteCodeableApiObject.AbsoluteCode" />
    public string AbsoluteCode
    {
        get
        {
            return WrapperPropertyDefinition.AbsoluteCode;
        }
    }

    #endregion

    #region Реализация IBaseGroupMember

    /// <inheritdoc cref="Interfaces.IBaseGroupMember.OwnerBaseGroup" />
    public IBaseGroup? OwnerBaseGroup
    {
        get
        {
            // This uses the same as-cast rule as OwnerGroup, but reads the engine's OwnerBaseGroup
            // rather than OwnerGroup.
            return Registry.Factory.Create(WrapperPropertyDefinition.OwnerBaseGroup) as IBaseGroup;
        }

        set
        {
            WrapperPropertyDefinition.OwnerBaseGroup = value?.WrapperBaseGroup;
        }
    }

    #endregion

    #region Реализация IAbleToHaveId

    /// <inheritdoc cref="Interfaces.IAbleToHaveId.Id" />
    public Guid Id
    {
        get
        {
            // The Guid comes from the engine's Id, while Identifier is built from the engine's
            // ObjectId.
            return WrapperPropertyDefinition.Id;
        }
    }

    #endregion

    #region WrapperProperties

    /// <summary>
    /// Every member of this class forwards to this engine definition, which is set only in the
    /// constructor.
    /// </summary>
    public IPropertyDefinition WrapperPropertyDefinition { get; }

    /// <summary>
    /// Each Wrapper property in this region returns the same engine object, viewed through one
    /// interface, so shared code can reach it by role.
    /// </summary>
    public IDeleteable WrapperDeleteableApiObject
    {
        get
        {
            return WrapperPropertyDefinition;
        }
    }

    public ICodeableApiObject WrapperCodeableApiObject
    {
        get
        {
            return WrapperPropertyDefinition;
        }
    }

    public IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject
    {
        get
        {
            return WrapperPropertyDefinition;
        }
    }

    public IBaseGroupMember WrapperBaseGroupMember
    {
        get
        {
            return WrapperPropertyDefinition;
        }
    }

    public IPropertyQualifier WrapperPropertyQualifier
    {
        get
        {
            return WrapperPropertyDefinition;
        }
    }

    public IAbleToHaveChangeableName WrapperAbleToHaveChangeableName
    {
        get
        {
            return WrapperPropertyDefinition;
        }
    }

    public IAbleToHaveName WrapperAbleToHaveName
    {
        get
        {
            return WrapperPropertyDefinition;
        }
    }

    public IAbleToHaveDescription WrapperAbleToHaveDescription
    {
        get
        {
            return WrapperPropertyDefinition;
        }
    }

    #endregion

    #region Методы

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.CanMoveTo(Interfaces.IPropDefGroup)" />
    public bool CanMoveTo(Interfaces.IPropDefGroup? destinationPropDefGroup)
    {
        // A null destination is passed to the engine as null, and the engine's CanMoveTo gives the
        // answer.
        return WrapperPropertyDefinition.CanMoveTo(destinationPropDefGroup?.WrapperPropDefGroup);
    }

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.IsValueValidByUniqueness(Interfaces.IPropertyOwner, Interfaces.IContract?, IPropertyValueData?)" />
    public bool IsValueValidByUniqueness(Interfaces.IPropertyOwner propertyOwner, Interfaces.IContract? contract, IPropertyValueData? valueData)
    {
        // With no contract there is no qualifier to check against, so the value counts as valid.
        // Null value data is accepted the same way just below.
        if (contract == null)
        {
            return true;
        }

        if (valueData == null)
        {
            return true;
        }

        var owner = propertyOwner.WrapperPropertyOwner;
        // The qualifier is resolved exactly as in the contract-based AssignPropertyValue.
        var originalQualifier = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.DetectNotLinkedPropertyQualifier(contract.WrapperContract, WrapperPropertyDefinition);

        // измерительная единица
        var isDoubleProperty = originalQualifier.GetPropDef() is IDoublePropertyDefinition;
        // The unit is resolved as in InnerAssignPropertyValue. For a double definition the data's
        // own unit wins; if it has none and the qualifier is a contract property source, that
        // source's default unit is used. If the owner is also a table row, the unit of the row's
        // column bound to that source replaces the default. For example, data without a unit, a
        // source default of mm and a matching column in m gives m.
        IMeasureUnit? measureUnit = null;

        if (isDoubleProperty)
        {
            // For a double definition, valueData must be an IDoublePropertyValueData, or this cast
            // throws.
            measureUnit = ((IDoublePropertyValueData)valueData)?.MeasureUnit?.WrapperMeasureUnit;

            if (measureUnit == null)
            {
                if (originalQualifier is IContractPropertySource cps)
                {
                    measureUnit = cps.DefaultMeasureUnit;
                    if (owner is ITablePropertyRow ptr)
                    {
                        // First throws when no column of the owning table value is bound to cps,
                        // so a table row must have a column for this source.
                        measureUnit = ptr.OwningValue.Columns
                            .First(valueColumn => valueColumn.TablePropertyDefinitionColumn == cps).MeasureUnit;
                    }
                }
            }
        }

        // для составных свойств - означает, если присутствует прокси, то используется он
        if (valueData?.NeedUseProxy == true)
        {
            // The proxy overload compares proxies directly and never consults Hash or Signature.
            return IsValueValidByUniqueness(owner, originalQualifier, valueData.Proxy, measureUnit);
        }

        var propDef = originalQualifier.GetPropDef();
        // Otherwise the engine value is found by the data's Hash and Signature. The value overload
        // then turns it into a proxy for comparison.
        var propertyValue = Registry.PropertiesModelRegistry.GetPropValue(propDef, valueData.Hash, valueData.Signature);

        return IsValueValidByUniqueness(owner, originalQualifier, propertyValue, measureUnit);
    }

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.UseValueHash" />
    public virtual bool UseValueHash()
    {
        // The base definition does not use value hashing; derived definitions may override this.
        return false;
    }

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.GetDefaultPropertyValueData()" />
    public virtual IPropertyValueData? GetDefaultPropertyValueData()
    {
        throw new System.NotImplementedException();
    }

    /// <inheritdoc cref="Interfaces.IPropertyDefinition.ToApiPropValueDataDeserialize(ApiPropValueData)" />
    public IPropertyValueData? ToApiPropValueDataDeserialize(ApiPropValueData propertyValue)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// This is the public entry for callers that already hold an engine qualifier. It forwards to
    /// the data-level InnerAssignPropertyValue.
    /// </summary>
    public IPropertyValue? AssignPropertyValue(
        IPropertyValueOwner owner,
        IPropertyQualifier propertyQualifier,
        IPropertyValueData? data,
        out IMeasureUnit? outMeasureUnit)
    {
        // This overload passes the out unit straight through from the worker.
        return InnerAssignPropertyValue(owner, propertyQualifier, data, out outMeasureUnit);
    }

    private IPropertyValue? InnerAssignPropertyValue(
            IPropertyValueOwner owner,
            IPropertyQualifier propertyQualifier,
            IPropertyValueData? data,
            out IMeasureUnit? outMeasureUnit)
    {
        // Null data means clearing the value. It is routed to the proxy overload with a null proxy
        // and no unit, so it is compared against the current value and assigned as empty.
        if (data == null)
        {
            return AssignPropertyValue(owner, propertyQualifier, (IPropertyValueProxy?)null, null, out outMeasureUnit);
        }

        var propDef = propertyQualifier.GetPropDef();

        // измерительная единица
        var isDoubleProperty = propDef is IDoublePropertyDefinition;
        IMeasureUnit? measureUnit = null;

        if (isDoubleProperty)
        {
            // Unit resolution here mirrors IsValueValidByUniqueness, so a check and a later
            // assignment agree on the unit. For double definitions, data must be an
            // IDoublePropertyValueData for this cast to succeed.
            measureUnit = ((IDoublePropertyValueData)data)?.MeasureUnit?.WrapperMeasureUnit;

            if (measureUnit == null)
            {
                if (propertyQualifier is IContractPropertySource cps)
                {
                    measureUnit = cps.DefaultMeasureUnit;
                    if (owner is ITablePropertyRow ptr)
                    {
                        // As in the uniqueness check, First requires a column of the row's table
                        // value bound to cps, or it throws.
                        measureUnit = ptr.OwningValue.Columns
                            .First(valueColumn => valueColumn.TablePropertyDefinitionColumn == cps).MeasureUnit;
                    }
                }
            }
        }

        // Composite data supplies its own proxy, which is assigned as is. Other data is resolved
        // to an engine value through the registry by Hash and Signature.
        if (data.NeedUseProxy)
        {
            return InnerAssignPropertyValue(owner, propertyQualifier, data.Proxy, measureUnit, out outMeasureUnit);
        }

        var propertyValue = Registry.PropertiesModelRegistry.GetPropValue(propDef, data.Hash, data.Signature);
        return InnerAssignPropertyValue(owner,
            propertyQualifier,
            propertyValue,
            measureUnit,
            out outMeasureUnit);
    }

    /// <summary>
    /// Присваивает значение свойства.
    /// </summary>
    /// <param name="owner">Владелец будущего значения свойства.</param>
    /// <param name="propertyQualifier">Задание свойства.</param>
    /// <param name="propValueProxy">Прокси значения.</param>
    /// <param name="inMeasureUnit"> Измерительная единица. </param>
    /// <param name="outMeasureUnit"> Выходная измерительная единица. </param>
    /// <returns> Значение свойства. </returns>
    public IPropertyValue? AssignPropertyValue(
        IPropertyValueOwner owner,
        IPropertyQualifier propertyQualifier,
        IPropertyValueProxy? propValueProxy,
        IMeasureUnit? inMeasureUnit,
        out IMeasureUnit? outMeasureUnit)
    {
        // This public overload forwards to the private proxy-level worker without changing any
        // argument.
        return InnerAssignPropertyValue(owner, propertyQualifier, propValueProxy, inMeasureUnit, out outMeasureUnit);
    }

    /// <summary>
    /// Присваивает значение свойства.
    /// </summary>
    /// <param name="owner">Владелец будущего значения свойства.</param>
    /// <param name="propertyQualifier">Задание свойства.</param>
    /// <param name="propertyValue">Значение свойства для присвоения.</param>
    /// <param name="inMeasureUnit"> Измерительная единица. </param>
    /// <param name="outMeasureUnit"> Выходная измерительная единица. </param>
    /// <returns> Значение свойства. </returns>
    public IPropertyValue? AssignPropertyValue(
        IPropertyValueOwner owner,
        IPropertyQualifier propertyQualifier,
        IPropertyValue? propertyValue,
        IMeasureUnit? inMeasureUnit,
        out IMeasureUnit? outMeasureUnit)
    {
        // This public overload forwards to the private value-level worker, which additionally runs
        // the unit through DetectMeasureUnit.
        return InnerAssignPropertyValue(owner, propertyQualifier, propertyValue, inMeasureUnit, out outMeasureUnit);
    }

    /// <summary>
    /// Присваивает значение свойства.
    /// </summary>
    /// <param name="owner"> Владелец будущего значения свойства. </param>
    /// <param name="propertyQualifier">Задание свойства.</param>
    /// <param name="propValueProxy"> Проксированное значение свойства. </param>
    /// <param name="inMeasureUnit"> Измерительная единица. </param>
    /// <param name="outMeasureUnit"> Выходная измерительная единица. </param>
    /// <returns> Значение свойства. </returns>
    private IPropertyValue? InnerAssignPropertyValue(
        IPropertyValueOwner owner,
        IPropertyQualifier propertyQualifier,
        IPropertyValueProxy? propValueProxy,
        IMeasureUnit? inMeasureUnit,
        out IMeasureUnit? outMeasureUnit)
    {
        // The flags OnlyNotLinked and CheckControl are combined. The returned property object
        // stands for the owner's value under this qualifier and exposes its current value, unit,
        // contract and definition.
        var modelObjectProperty = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.CreateProperty(
            owner,
            propertyQualifier,
            OwnerPropertyOptions.OnlyNotLinked | OwnerPropertyOptions.CheckControl);

        // The current value and unit are captured before any change, so the log receives the old
        // state.
        var currentPropValueProxy = modelObjectProperty.Value?.ToProxy();
        var currentInMeasureUnit = modelObjectProperty.MeasureUnit;

        // Static Equals treats two nulls as equal, so clearing an empty property with no unit
        // takes the else branch and logs nothing. For example, a current proxy P in m and a new
        // proxy P in mm differ by unit, so the change is logged.
        if (!Equals(currentPropValueProxy, propValueProxy) || !Equals(currentInMeasureUnit, inMeasureUnit))
        {
            // The write happens inside the lambda, using the unit the logger passes as its fourth
            // argument. The log gets the property's own qualifier and the old and new proxies and
            // units.
            PropertyOwnerLogger.LogPropertyValueChanging(
                (_, _, _, setMeasureUnit) => { modelObjectProperty.Assign(propValueProxy, setMeasureUnit); },
                owner, modelObjectProperty.Qualifier, currentPropValueProxy, currentInMeasureUnit, propValueProxy, inMeasureUnit);

            var contract = modelObjectProperty.Contract;
            var propDef = modelObjectProperty.Definition;

            // Only the combinations accepted by IsAbleToManualOverride register the owner as
            // manually modified for this definition.
            if (IsAbleToManualOverride(contract, propDef))
            {
                Registry.PropertiesModelRegistry.RegisterManualModifiedObject(owner, modelObjectProperty.Definition);
            }
        }
        else
        {
            // иногда нужно установить CoreObjStorage от прокси
            modelObjectProperty.Assign(propValueProxy, inMeasureUnit);
        }

        // The unit and value are read back from the property after assignment rather than echoing
        // the inputs.
        outMeasureUnit = modelObjectProperty.MeasureUnit;

        return modelObjectProperty.Value;
    }

    /// <summary>
    /// Проверяет, что значение удовлетворяет требованию уникальности.
    /// </summary>
    /// <param name="owner">Владелец свойства.</param>
    /// <param name="propertyQualifier">Задание свойства.</param>
    /// <param name="propValueProxy">Значение свойства.</param>
    /// <param name="inMeasureUnit"> Измерительная единица. </param>
    private bool IsValueValidByUniqueness(
        IPropertyValueOwner owner,
        IPropertyQualifier propertyQualifier,
        IPropertyValueProxy? propValueProxy,
        IMeasureUnit? inMeasureUnit)
    {
        // This builds the same owner property as the assignment path but only reads it; nothing is
        // assigned or logged here.
        var modelObjectProperty = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.CreateProperty(
            owner,
            propertyQualifier,
            OwnerPropertyOptions.OnlyNotLinked | OwnerPropertyOptions.CheckControl);

        var currentPropValueProxy = modelObjectProperty.Value?.ToProxy();
        var currentInMeasureUnit = modelObjectProperty.MeasureUnit;

        // если значения равны, то пропускем
        if (Equals(currentPropValueProxy, propValueProxy) && Equals(currentInMeasureUnit, inMeasureUnit))
        {
            return true;
        }

        // A changed value or unit is judged by the owner property's own uniqueness check.
        return modelObjectProperty.IsValueValidByUniqueness(propValueProxy, inMeasureUnit);
    }

    /// <summary>
    /// Присваивает значение свойства.
    /// </summary>
    /// <param name="owner">Владелец будущего значения свойства.</param>
    /// <param name="propertyQualifier">Задание свойства.</param>
    /// <param name="propertyValue">Присваиваемое значение.</param>
    /// <param name="inMeasureUnit"> Измерительная единица.</param>
    /// <param name="outMeasureUnit"> Выходная единица измерения.</param>
    /// <returns> Значение свойства или null. </returns>
    private IPropertyValue? InnerAssignPropertyValue(
        IPropertyValueOwner owner,
        IPropertyQualifier propertyQualifier,
        IPropertyValue? propertyValue,
        IMeasureUnit? inMeasureUnit,
        out IMeasureUnit? outMeasureUnit)
    {
        // Unlike the proxy overload, this one converts the engine value to a proxy and asks the
        // property for a unit through DetectMeasureUnit before comparing.
        var modelObjectProperty = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.CreateProperty(
            owner,
            propertyQualifier,
            OwnerPropertyOptions.OnlyNotLinked | OwnerPropertyOptions.CheckControl);

        var currentPropValueProxy = modelObjectProperty.Value?.ToProxy();
        var newPropertyValueProxy = propertyValue?.ToProxy();
        var currentInMeasureUnit = modelObjectProperty.MeasureUnit;
        // The comparison uses the unit from DetectMeasureUnit, not inMeasureUnit itself, and this
        // detected unit is what the log records as the new unit.
        var newInMeasureUnit = modelObjectProperty.DetectMeasureUnit(inMeasureUnit);

        if (!Equals(currentPropValueProxy, newPropertyValueProxy) || !Equals(currentInMeasureUnit, newInMeasureUnit))
        {
            // The lambda assigns with inMeasureUnit, while the log gets the detected unit. The
            // qualifier logged is the one passed in, not the property's own.
            PropertyOwnerLogger.LogPropertyValueChanging(
                (_, _, _, _) => { modelObjectProperty.Assign(newPropertyValueProxy, inMeasureUnit); },
                owner, propertyQualifier, currentPropValueProxy, currentInMeasureUnit, newPropertyValueProxy, newInMeasureUnit);

            var contract = modelObjectProperty.Contract;
            var propDef = modelObjectProperty.Definition;

            if (IsAbleToManualOverride(contract, propDef))
            {
                Registry.PropertiesModelRegistry.RegisterManualModifiedObject(owner, modelObjectProperty.Definition);
            }
        }
        else
        {
            // иногда нужно установить CoreObjStorage тем, что в proxy
            modelObjectProperty.Assign(propertyValue, inMeasureUnit);
        }

        // As in the proxy overload, both the unit and the value are read back from the property
        // after assignment.
        outMeasureUnit = modelObjectProperty.MeasureUnit;
        return modelObjectProperty.Value;
    }

    /// <summary>
    /// Проверяет, что значение удовлетворяет требованию уникальности.
    /// </summary>
    /// <param name="owner">Владелец будущего значения свойства.</param>
    /// <param name="propertyQualifier">Задание свойства.</param>
    /// <param name="propertyValue">Присваиваемое значение.</param>
    /// <param name="inMeasureUnit"> Измерительная единица.</param>
    /// <returns> Истина, правда ли, что значение удовлетворяет требованию уникальности? </returns>
    private bool IsValueValidByUniqueness(
        IPropertyValueOwner owner,
        IPropertyQualifier propertyQualifier,
        IPropertyValue? propertyValue,
        IMeasureUnit? inMeasureUnit)
    {
        // This makes the same comparison as the value-level assignment, DetectMeasureUnit
        // included, but returns the engine's verdict instead of assigning.
        var modelObjectProperty = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.CreateProperty(
            owner,
            propertyQualifier,
            OwnerPropertyOptions.OnlyNotLinked | OwnerPropertyOptions.CheckControl);

        var currentPropValueProxy = modelObjectProperty.Value?.ToProxy();
        var newPropertyValueProxy = propertyValue?.ToProxy();
        var currentInMeasureUnit = modelObjectProperty.MeasureUnit;
        var newInMeasureUnit = modelObjectProperty.DetectMeasureUnit(inMeasureUnit);

        // если значения равны, то пропускем
        if (Equals(currentPropValueProxy, newPropertyValueProxy) && Equals(currentInMeasureUnit, newInMeasureUnit))
        {
            return true;
        }

        // The new proxy and the requested unit, not the detected one, go to the owner property's
        // check.
        return modelObjectProperty.IsValueValidByUniqueness(newPropertyValueProxy, inMeasureUnit);
    }

    /// <summary>
    /// Определяет, на переопределении какого значения свойства стоит установить признак ручной модификации.
    /// </summary>
    /// <param name="contract">Контракт для переопределения.</param>
    /// <param name="definition">Определение свойства для переопределения.</param>
    /// <returns>
    /// Истина, если необходимо установить признак ручной модификации; в противном случае ложь.
    /// </returns>
    private bool IsAbleToManualOverride(IContract contract, IPropertyDefinition definition)
    {
        var conceptsPackageRegistry = Registry.PropertiesModelRegistry.ConceptsPackageRegistry;
        var propertyDefinitionsPackageRegistry = Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry;

        // Both conditions must hold: the contract is one of the four concepts and the definition
        // is one of the four listed, so exactly sixteen pairs give true. The == operator on these
        // interfaces compares references, so only the registry's own instances match. For example,
        // ElementConcept with Editor gives true, while ElementConcept with any other definition
        // gives false.
        return (
                    contract == conceptsPackageRegistry.ElementConcept ||
                    contract == conceptsPackageRegistry.DocumentConcept ||
                    contract == conceptsPackageRegistry.GroupConcept ||
                    contract == conceptsPackageRegistry.ViewpointConcept)
                && (
                    definition == propertyDefinitionsPackageRegistry.Creator ||
                    definition == propertyDefinitionsPackageRegistry.DateOfCreationPropDef ||
                    definition == propertyDefinitionsPackageRegistry.Editor ||
                    definition == propertyDefinitionsPackageRegistry.DateOfLastChangePropDef);
    }

    /// <summary>
    /// Removes this definition's direct value from an owner, logging the old value and unit with
    /// null as the new ones. It returns whether a value existed, read before deletion. An already
    /// empty property still gets a log call and returns false.
    /// </summary>
    public bool DeleteOwnProperty(IPropertyOwner owner)
    {
        // CreateDirectProperty binds the property object to this definition itself rather than to
        // a contract qualifier, using the same option flags as the assignment path.
        var modelObjectProperty = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.ModelObjectsFactory.CreateDirectProperty(owner, WrapperPropertyDefinition, OwnerPropertyOptions.OnlyNotLinked | OwnerPropertyOptions.CheckControl);

        var currentPropValueProxy = modelObjectProperty.Value?.ToProxy();
        var currentInMeasureUnit = modelObjectProperty.MeasureUnit;
        bool modified = modelObjectProperty.Value != null;

        PropertyOwnerLogger.LogPropertyValueChanging(
            (_, _, _, _) => { modelObjectProperty.DeleteValue(); },
            owner, WrapperPropertyDefinition, currentPropValueProxy, currentInMeasureUnit, null, null);

        modelObjectProperty.DeleteValue();

        return modified;
    }

    #endregion

    #region Реализация ApiObject

    /// <inheritdoc cref="ApiObject.OnEventProcessingOverride(IPublisher, Event)" />
    protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
    {
        // The base handling runs first. Then an engine PropertyEvent naming OwnerGroup raises
        // change notifications for both OwnerGroup and OwnerBaseGroup; any other event type yields
        // a null name and is ignored here.
        base.OnEventProcessingOverride(publisher, @event);

        if (Equals((@event as PropertyEvent)?.PropertyName, "OwnerGroup"))
        {
            OnPropertyChanged(nameof(OwnerGroup));
            OnPropertyChanged(nameof(OwnerBaseGroup));
        }
    }

    #endregion

    #region Реализация Wrapper

    public override bool WrapperIsAlive()
    {
        // A null engine definition counts as not alive rather than throwing.
        return WrapperPropertyDefinition?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived()
    {
        // нужно для вычисляемых свойств ApiObject
        base.WrapperSignAllDerived();

        // нужно для вычисляемых свойств самой сущности API
        WrapperPropertyDefinition?.SignAllDerived();
    }

    #endregion
}
