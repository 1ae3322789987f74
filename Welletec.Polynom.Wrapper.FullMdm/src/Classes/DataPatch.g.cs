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
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;
/// <summary>
/// Патч данных.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class DataPatch: ApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDataPatch
{
    #region Конструкторы
    public DataPatch(Welletec.Polynom.Wrapper.Storage.Extensions.Model.IDataPatch wrapperDataPatch, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
    {
        WrapperDataPatch = wrapperDataPatch;
        
        #region Подписки

        MainPropertySubscriber.SubscribeTo(WrapperDataPatch);
      
        #endregion
        
        
        if (Enum.TryParse("DataPatch", out ObjectType type))
        {
            Identifier = new ApiObjectIdentifier(type, wrapperDataPatch.ObjectId);
        }
    }
    #endregion
    
    #region Свойства

    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperDataPatch.StorageType);
    public override bool WrapperWriteAccess => WrapperDataPatch.WriteAccess;

    /// <inheritdoc cref="IAbleToHaveChangeableName.Name"/>
    public string Name => WrapperDataPatch.Name;
    
    [GenerationOptions(GenerationOptions.IsRtf)]
    /// <inheritdoc cref="IAbleToHaveDescription.Description"/>
    public string Description
    {
        get => WrapperDataPatch.Description;
        set => WrapperDataPatch.Description = value;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    /// <inheritdoc cref="IDataPatch.DateOfCreation"/>
    public DateTime DateOfCreation
    {
        get => WrapperDataPatch.DateOfCreation;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    /// <inheritdoc cref="IDataPatch.DateOfApplied"/>
    public DateTime DateOfApplied
    {
        get => WrapperDataPatch.DateOfApplied;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    /// <inheritdoc cref="IDataPatch.ProductVersion"/>
    public string ProductVersion
    {
        get => WrapperDataPatch.ProductVersion;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    /// <inheritdoc cref="IDataPatch.Applied"/>
    public bool Applied
    {
        get => WrapperDataPatch.Applied;
    }

    /// <inheritdoc cref="IAbleToHaveId.Id"/>
    public Guid Id => WrapperDataPatch.Id;

    public Welletec.Polynom.Wrapper.Storage.Extensions.Model.IDataPatch WrapperDataPatch { get; }
    #endregion
    
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperDataPatch;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperDataPatch;
    
    #region Методы
    /// <inheritdoc cref="WrapperDataPatch.Apply"/>
    public void Apply()
    {
        WrapperDataPatch.Apply();
    }
    #endregion
    
    #region Служебные методы

    public override bool WrapperIsAlive()
    {
        return WrapperDataPatch is IAbleToDie wrapperObject && wrapperObject.IsAlive;
    }

    public override void WrapperSignAllDerived()
    {
        base.WrapperSignAllDerived();
        
        if (WrapperDataPatch is IModelObject wrapperObject)
        {
            wrapperObject.SignAllDerived();
        }
    }
    #endregion
}
