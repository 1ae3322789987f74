// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Classification group contract. It extends the multi-group contract with operations for
    /// moving, copying, creating children and attaching elements.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGroup : IMultiGroup, IPropertyOwnerScope, IPropertyValueOwner, IPropertyOwner, IGroupOwner, IDocumentOwner, IApplicableApiObject
    {
        #region Methods: Public

        #region Methods: Public: operations

        /// <summary>
        /// Check this before calling MoveTo with the same owner.
        /// </summary>
        bool CanMoveTo(IGroupOwner groupOwner);

        /// <summary>
        /// Marked unsafe because it changes where the group sits. The result reports whether the
        /// move happened.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool MoveTo(IGroupOwner groupOwner);

        /// <summary>
        /// "Вставить"
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IGroup CopyTo(IGroupOwner groupOwner, string nameOfTheCopy, ClassificationCopyingOptions options = ClassificationCopyingOptions.None);

        /// <summary>
        /// "Создать элемент классификации"
        /// </summary>
        IGroup CreateGroup(string name, bool? isEntry = null, int? iconCode = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);

        /// <summary>
        /// "Создать справочный элемент"
        /// </summary>
        IElement CreateElement(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent, Protection protection = Protection.None);
        #endregion

        #endregion

        /// <summary>
        /// Hides the inherited ParentGroup with a member typed as IGroup, so callers get the
        /// narrower type.
        /// </summary>
        new IGroup ParentGroup { get; }

        ICatalog ParentCatalog { get; }

        /// <summary>
        /// Elements placed directly in this group.
        /// </summary>
        IModelCollection<IElement> Elements { get; }

        IReadOnlyList<IStatisticItem> Statistic { get; }

        /// <summary>
        /// A role member, that is, a reference to another model object and not a plain value.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IElementFactory ElementFactory { get; }

        /// <summary>
        /// Settable attribute kept next to the ElementFactory role. Changing it can affect whether
        /// ElementFactory is present.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool HasElementFactory { get; set; }

        /// <summary>
        /// Storage-layer group wrapped by this contract. Its type has the same short name as this
        /// interface, so it is written with the full namespace.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroup WrapperGroup { get; }

        #region Methods: Public

        #region Methods: Public: operations

        /// <summary>
        /// Добавляет элемент классификации в множественную классификацию
        /// </summary>
        /// <param name="element">Добавляемый элемент классификации</param>
        /// <returns>Результат добавления</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IMultiCatalogedItem AddElement(IElement element);

        /// <summary>
        /// Добавляет элемент классификации в множественную классификацию
        /// </summary>
        /// <param name="element">Добавляемый элемент классификации</param>
        /// <param name="multiCatalogedItemId">Идентификатор результата добавления на сервере</param>
        /// <returns>Результат добавления</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IMultiCatalogedItem AddElement(IElement element, Guid multiCatalogedItemId);

        /// <summary>
        /// Определяет является ли возможным добавление элемента классификации в множественную классификацию
        /// </summary>
        /// <param name="element">Добавляемый элемент классификации</param>
        /// <returns><see langword="True"/> если добавление возможно, иначе <see langword="false"/></returns>
        bool CanAddElement(IElement element);

        /// <summary>
        /// Отвязывает элемент классификации от множественной классификации
        /// </summary>
        /// <param name="element">Отвязываемый элемент классификации</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool RemoveElement(IElement element);
        #endregion

        #endregion
    }
}
