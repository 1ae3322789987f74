using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using System;

using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using UserFullMdmObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
  /// <summary>
  /// Base for wrappers of a single item of a row property definition. Unlike Role, nothing here
  /// writes to the event log.
  /// </summary>
  [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
  /// <summary>
  /// Элемент определения массивной характеристики
  /// </summary>
  internal abstract class RowPropertyDefinitionItem : ApiObject, Interfaces.IRowPropertyDefinitionItem
  {
    #region Конструкторы

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="wrapperRowPropertyDefinitionItem">Обертка элемента определения массивной характеристики в core</param>
    /// <param name="registry">Реестр</param>
    /// <param name="subscriptionsManager">Менеджер подписок</param>
    /// <param name="objectIdMapper">Маппер идентификаторов</param>
    public RowPropertyDefinitionItem(Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem wrapperRowPropertyDefinitionItem,  Registries.IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
      base(subscriptionsManager, objectIdMapper, registry)
    {
      // Assigned before the subscription and the identifier, because both read it.
      WrapperRowPropertyDefinitionItem = wrapperRowPropertyDefinitionItem;
      // Follows changes of the core item, including its position.
      MainPropertySubscriber.SubscribeTo(WrapperRowPropertyDefinitionItem, new SubscriptionInfo(SubscriptionPriority.High));

      // If the enum has no member named "RowPropertyDefinitionItem", Identifier is not assigned
      // here.
      if (Enum.TryParse("RowPropertyDefinitionItem", out UserFullMdmObjectType objectType))
        Identifier = new ApiObjectIdentifier(objectType, WrapperRowPropertyDefinitionItem.ObjectId);
    }

    #endregion

    #region Свойства

    /// <summary>
    /// Тип хранилища объекта
    /// </summary>
    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperRowPropertyDefinitionItem.StorageType);

    /// <summary>
    /// Возможна ли модификация объекта
    /// </summary>
    public override bool WrapperWriteAccess => WrapperRowPropertyDefinitionItem.WriteAccess;

    /// <summary>
    /// Позиция
    /// </summary>
    [MetaMemberType(MemberTypes.DerivedAttribute)]
    public int Position
    {
      get => WrapperRowPropertyDefinitionItem.Position;
      // Any int is passed to the core item unchanged. There is no range check or log entry here.
      set => WrapperRowPropertyDefinitionItem.Position = value;
    }

    /// <summary>
    /// Идентификатор
    /// </summary>
    public Guid Id => ((IAbleToHaveId)WrapperRowPropertyDefinitionItem).Id;

    /// <summary>
    /// Обертка элемента определения массивной характеристики в core
    /// </summary>
    public Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem { get; }

    /// <summary>
    /// Обертка удаляемого объекта в core
    /// </summary>
    public IDeleteable WrapperDeleteableApiObject => WrapperRowPropertyDefinitionItem;

    #endregion 

    #region Методы

    /// <summary>
    /// Удаление
    /// </summary>
    public virtual void Delete() => WrapperRowPropertyDefinitionItem.Delete();

    /// <summary>
    /// Проверяет жив ли объект
    /// </summary>
    /// <returns>True, если объект жив, иначе False</returns>
    public override bool WrapperIsAlive() => (WrapperRowPropertyDefinitionItem as IAbleToDie)?.IsAlive ?? false;

    /// <summary>
    /// Помечает объект и все связанные объекты как действительные для подписчиков
    /// </summary>
    public override void WrapperSignAllDerived()
    {
      // The base wrappers are signed first, then the core item, but only if it is an IModelObject.
      base.WrapperSignAllDerived();
      (WrapperRowPropertyDefinitionItem as IModelObject)?.SignAllDerived();
    }

    #endregion
  }
}
