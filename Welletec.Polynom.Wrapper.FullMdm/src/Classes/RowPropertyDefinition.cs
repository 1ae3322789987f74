using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using System;

using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using UserFullMdmObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
  /// <summary>
  /// Base for wrappers of core row property definitions. It exposes their ordered items and follows
  /// changes of the core definition.
  /// </summary>
  [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
  /// <summary>
  /// Определение массивной характеристики
  /// </summary>
  internal abstract class RowPropertyDefinition : PropertyDefinition, Interfaces.IRowPropertyDefinition
  { 
    #region Кэшированные коллекции

    /// <summary>
    /// Cached wrapper of the Items collection. It is passed by ref to EnsureCollectionMember, which
    /// fills it when Items is read.
    /// </summary>
    private SoftReference<ICollectionWrappingMember<Interfaces.IRowPropertyDefinitionItem>> _itemsMember;

    #endregion

    #region Конструкторы

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="wrapperRowPropertyDefinition">Обертка определения массивной характеристики в core</param>
    /// <param name="registry">Реестр</param>
    /// <param name="subscriptionsManager">Менеджер подписок</param>
    /// <param name="objectIdMapper">Маппер идентификаторов</param>
    public RowPropertyDefinition(Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition wrapperRowPropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
      base(wrapperRowPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
    {
      // Assigned before the subscription and the identifier, because both read it.
      WrapperRowPropertyDefinition = wrapperRowPropertyDefinition;
      // Follows changes of the core definition so they reach this wrapper's subscribers.
      MainPropertySubscriber.SubscribeTo(WrapperRowPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.High));

      // The object type is looked up by name. If the enum has no member named
      // "RowPropertyDefinition", Identifier is not assigned here.
      if (Enum.TryParse("RowPropertyDefinition", out UserFullMdmObjectType objectType))
        Identifier = new ApiObjectIdentifier(objectType, WrapperRowPropertyDefinition.ObjectId);
    }

    #endregion

    #region Свойства

    /// <summary>
    /// Тип хранилища объекта
    /// </summary>
    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperRowPropertyDefinition.StorageType);

    /// <summary>
    /// Возможна ли модификация объекта
    /// </summary>
    public override bool WrapperWriteAccess => WrapperRowPropertyDefinition.WriteAccess;

    /// <summary>
    /// Элементы определения
    /// </summary>
    public IModelCollection<Interfaces.IRowPropertyDefinitionItem> Items =>
      Registry.Factory.EnsureCollectionMember<IRowPropertyDefinitionItem, Interfaces.IRowPropertyDefinitionItem>(ref _itemsMember, WrapperRowPropertyDefinition.Items, this, "Items").Collection;

    /// <summary>
    /// Обертка определения массивной характеристики в core
    /// </summary>
    public IRowPropertyDefinition WrapperRowPropertyDefinition { get; }

    /// <summary>
    /// Обертка определения характеристики в core
    /// </summary>
    public IPropertyDefinition WrapperPropertyDefinition => WrapperRowPropertyDefinition;

    /// <summary>
    /// Обертка удаляемого объекта в core
    /// </summary>
    public IDeleteable WrapperDeleteableApiObject => WrapperRowPropertyDefinition;

    /// <summary>
    /// Обертка кодируемого объекта в core
    /// </summary>
    public ICodeableApiObject WrapperCodeableApiObject => WrapperRowPropertyDefinition;

    /// <summary>
    /// Обертка объекта с абсолютным кодом в core
    /// </summary>
    public IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperRowPropertyDefinition;

    /// <summary>
    /// Обертка члена группы в core
    /// </summary>
    public IBaseGroupMember WrapperBaseGroupMember => WrapperRowPropertyDefinition;

    /// <summary>
    /// Обертка квалификатора характеристики в core
    /// </summary>
    public IPropertyQualifier WrapperPropertyQualifier => WrapperRowPropertyDefinition;

    /// <summary>
    /// Обертка объекта с изменяемым наименованием в core
    /// </summary>
    public IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperRowPropertyDefinition;

    /// <summary>
    /// Обертка объекта с наименованием в core
    /// </summary>
    public IAbleToHaveName WrapperAbleToHaveName => WrapperRowPropertyDefinition;

    /// <summary>
    /// Обертка объекта с описанием в core
    /// </summary>
    public IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperRowPropertyDefinition;

    #endregion

    #region Методы

    /// <summary>
    /// Проверяет жив ли объект
    /// </summary>
    /// <returns>True, если объект жив, иначе False</returns>
    public override bool WrapperIsAlive() => (WrapperRowPropertyDefinition as IAbleToDie)?.IsAlive ?? false;

    /// <summary>
    /// Помечает объект и все связанные объекты как действительные для подписчиков
    /// </summary>
    public override void WrapperSignAllDerived()
    {
      // The base wrappers are signed first, then the core definition, but only if it is an
      // IModelObject.
      base.WrapperSignAllDerived();
      (WrapperRowPropertyDefinition as IModelObject)?.SignAllDerived();
    }

    #endregion
  }
}
