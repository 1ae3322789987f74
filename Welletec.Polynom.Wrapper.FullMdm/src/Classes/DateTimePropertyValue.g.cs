using System;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Engine.Core;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.DataLayer;
using Welletec.Polynom.Engine.Orm;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Common.Subscriptions;
using System.ComponentModel;
using Welletec.Polynom.Common.Values;
using System;
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Values;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;
/// <summary>
/// Свойство объекта типа данных "Дата/время".
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class DateTimePropertyValue: PropertyValue, IDateTimePropertyValue, IEquatable<DateTimePropertyValue>
{
    #region Конструкторы
    public DateTimePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyValue wrapperDateTimePropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperDateTimePropertyValue, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperDateTimePropertyValue = wrapperDateTimePropertyValue;
        
        #region Подписки

        MainPropertySubscriber.SubscribeTo(WrapperDateTimePropertyValue);
      
        #endregion
        
        
        if (Enum.TryParse("DateTimePropertyValue", out ObjectType type))
        {
            Identifier = new ApiObjectIdentifier(type, wrapperDateTimePropertyValue.ObjectId);
        }
    }
    #endregion
    
    #region Свойства

    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperDateTimePropertyValue.StorageType);
    public override bool WrapperWriteAccess => WrapperDateTimePropertyValue.WriteAccess;
    
    /// <inheritdoc cref="WrapperDateTimePropertyValue.Value"/>
    public DateTime Value => WrapperDateTimePropertyValue.Value;
    /// <inheritdoc cref="WrapperDateTimePropertyValue.UseTime"/>
    public bool UseTime => WrapperDateTimePropertyValue.UseTime;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyValue WrapperDateTimePropertyValue { get; }
    #endregion

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperDateTimePropertyValue;
    
    #region Методы
    
    /// <inheritdoc cref="WrapperDateTimePropertyValue.ToBytes"/>
    public override byte[] ToBytes() => WrapperDateTimePropertyValue.ToBytes();
    #endregion

    #region Методы IEquatable<DateTimePropertyValue>

    public bool Equals(DateTimePropertyValue other) =>
        WrapperDateTimePropertyValue.Equals(other?.WrapperDateTimePropertyValue);

    #endregion
    #region Служебные методы

    public override bool WrapperIsAlive()
    {
        return WrapperDateTimePropertyValue is IAbleToDie wrapperObject && wrapperObject.IsAlive;
    }

    public override void WrapperSignAllDerived()
    {
        base.WrapperSignAllDerived();
        
        if (WrapperDateTimePropertyValue is IModelObject wrapperObject)
        {
            wrapperObject.SignAllDerived();
        }
    }
    #endregion
}
