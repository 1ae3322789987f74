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
using System;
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
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;
/// <summary>
/// Свойство типа данных "Дата/время".
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class DateTimePropertyDefinition: PropertyDefinition, IDateTimePropertyDefinition
{
    #region Конструкторы
    public DateTimePropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyDefinition wrapperDateTimePropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperDateTimePropertyDefinition, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperDateTimePropertyDefinition = wrapperDateTimePropertyDefinition;
        
        #region Подписки

        MainPropertySubscriber.SubscribeTo(WrapperDateTimePropertyDefinition);
      
        #endregion
        
        
        if (Enum.TryParse("DateTimePropertyDefinition", out ObjectType type))
        {
            Identifier = new ApiObjectIdentifier(type, wrapperDateTimePropertyDefinition.ObjectId);
        }
    }
    #endregion
    
    #region Свойства

    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperDateTimePropertyDefinition.StorageType);
    public override bool WrapperWriteAccess => WrapperDateTimePropertyDefinition.WriteAccess;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyDefinition WrapperDateTimePropertyDefinition { get; }
    #endregion

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperDateTimePropertyDefinition;
    public IDeleteable WrapperDeleteableApiObject => WrapperDateTimePropertyDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperDateTimePropertyDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperDateTimePropertyDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperDateTimePropertyDefinition;
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperDateTimePropertyDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperDateTimePropertyDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperDateTimePropertyDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperDateTimePropertyDefinition;
    
    #region Служебные методы

    public override bool WrapperIsAlive()
    {
        return WrapperDateTimePropertyDefinition is IAbleToDie wrapperObject && wrapperObject.IsAlive;
    }

    public override void WrapperSignAllDerived()
    {
        base.WrapperSignAllDerived();
        
        if (WrapperDateTimePropertyDefinition is IModelObject wrapperObject)
        {
            wrapperObject.SignAllDerived();
        }
    }
    #endregion
}
