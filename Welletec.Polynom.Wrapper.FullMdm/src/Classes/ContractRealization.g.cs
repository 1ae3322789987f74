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
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;
/// <summary>
/// Реализация контракта.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class ContractRealization: ApiObject, IContractRealization
{
    #region Конструкторы
    public ContractRealization(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization wrapperContractRealization, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
    {
        WrapperContractRealization = wrapperContractRealization;
        
        #region Подписки

        MainPropertySubscriber.SubscribeTo(WrapperContractRealization);
      
        #endregion
        
        
        if (Enum.TryParse("ContractRealization", out ObjectType type))
        {
            Identifier = new ApiObjectIdentifier(type, wrapperContractRealization.ObjectId);
        }
    }
    #endregion
    
    #region Свойства

    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperContractRealization.StorageType);
    public override bool WrapperWriteAccess => WrapperContractRealization.WriteAccess;

    [MetaMemberType(MemberTypes.DerivedAttribute)]
    public bool OwnPropertyValues { get => WrapperContractRealization.OwnPropertyValues; set => WrapperContractRealization.OwnPropertyValues = value; }

    [MetaMemberType(MemberTypes.DerivedAttribute)]
    public bool OwnPropertyValuesEnabled { get => WrapperContractRealization.OwnPropertyValuesEnabled;}

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization WrapperContractRealization { get; }
    #endregion
    
    #region Служебные методы

    public override bool WrapperIsAlive()
    {
        return WrapperContractRealization is IAbleToDie wrapperObject && wrapperObject.IsAlive;
    }

    public override void WrapperSignAllDerived()
    {
        base.WrapperSignAllDerived();
        
        if (WrapperContractRealization is IModelObject wrapperObject)
        {
            wrapperObject.SignAllDerived();
        }
    }
    #endregion
}
