using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс для конца определения связи.
/// </summary> 
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILinkDefinitionEnd : IAbsoluteCodeableApiObject, IAbleToHaveChangeableName, ICodeableApiObject
{
    string Description { get; }
    #region Свойства

    /// <summary>
    /// Полное имя.
    /// </summary>
    [MetaMemberType(MemberTypes.DerivedAttribute)]
    string FullName { get; }

    /// <summary>
    /// Короткое имя.
    /// </summary>
    [MetaMemberType(MemberTypes.DerivedAttribute)]
    string ShortName { get; }
    
    /// <summary>
    /// Множественность.
    /// </summary>
    /// Если множественность не указана явно, то если она определяет конец связи с источником, то берется из свойства обратного конца Destination, если конец связи с целью, то берется из свойства обратного конца Source.
    /// Если множественность задана явно, то свойство Destination или Source обратного конца становится недоступным и повторно задать множественность уже невозможно, можно задать полную множественность на уровне определения признака.
    [MetaMemberType(MemberTypes.Attribute)]
    LinkEndMultiplicity Multiplicity { get; set; }
    
    /// <summary>
    /// Признак множественности.
    /// </summary>
    bool IsMultiple { get; }

    /// <summary>
    /// Определение связи.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILinkDefinition Definition { get; }

    /// <summary>
    /// Области связи.
    /// </summary>
    IModelCollection<ILinkScope> Scopes { get; }

    /// <summary>
    /// Обратный конец.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILinkDefinitionEnd OtherEnd { get; }

    /// <summary>
    /// Связи.
    /// </summary>
    IModelCollection<ILink> Links { get; }
    
    /// <summary>
    /// Является ли данный конец определения связи агрегатным?
    /// </summary>
    [MetaMemberType(MemberTypes.DerivedAttribute)]
    bool Aggregate { get; set; }

    /// <summary>
    /// Множественность ссылки.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string RefersAs { get; set; }

    /// <summary>
    /// Количество точек врезки.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    IJoinPointsCount JoinPointsCount { get; }

    /// <summary>
    /// Комплексное условие на ограничение по областям.
    /// </summary>
    /// Произвольное условие, определяемое на формуле в соответствии с правилами определения формул в системе, в результате выполнения которой имеется возможность «отсеивания» областей связи, чтобы оставшиеся (если такие имеются) определяли список допустимых областей связи.
    [MetaMemberType(MemberTypes.Role)]
    IComplexCondition ComplexConditionForScopesRestriction { get; }

    /// <summary>
    /// Последняя область (ограничивающая область).
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    IPropertyOwnerScope FinalScope { get; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd WrapperLinkDefinitionEnd { get; }

    #endregion


    #region Методы

    /// <summary>
    /// Содержит концепт <paramref name="concept"/>?
    /// </summary>
    /// <param name="concept">Концепт.</param>
    /// <returns>Да, если содержит, иначе нет.</returns>
    /// Учитываются и области связи и ограничивающая область.
    bool Contains(IConcept concept);

    /// <summary>
    /// Создать связь.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемый элемент связи с обратным концом.</param>
    /// <param name="thisEndLinkableItem">Связываемый элемент связи с концом, для которого вызван метод.</param>
    /// <returns>Созданный экземпляр связи.</returns>
    ILinkInstance CreateLink(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem);
    
    /// <summary>
    /// Создать несколько связей.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемый элемент связи с обратным концом.</param>
    /// <param name="thisEndLinkableItems">Связываемые элементы связи с концом, для которого вызван метод.</param>
    void CreateLink(ILinkable otherEndLinkableItem, IEnumerable<ILinkable> thisEndLinkableItems);

    /// <summary>
    /// Удалить связь.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемый элемент связи с обратным концом.</param>
    /// <param name="thisEndLinkableItem">Связываемый элемент связи с концом, для которого вызван метод.</param>
    void DeleteLink(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem);
    
    /// <summary>
    /// Удалить все связи с <paramref name="otherEndLinkableItem"/>.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемый элемент связи с обратным концом.</param>
    void DeleteLinks(ILinkable otherEndLinkableItem);

    /// <summary>
    /// Получить связь.
    /// </summary>
    /// <param name="linkableItem">Связываемый элемент.</param>
    /// <returns>Связь данного конца определения связи для связываемого элемента <paramref name="linkableItem"/>.</returns>
    ILink GetLink(ILinkable linkableItem);
    
    /// <summary>
    /// Узнать, можно ли добавить область связи <paramref name="linkScope"/>.
    /// </summary>
    /// <param name="linkScope">Область связи.</param>
    /// <returns>true, если можно добавить область, иначе false.</returns>
    bool CanAddScope(ILinkScope linkScope);

    /// <summary>
    /// Узнать, можно ли удалить область связи <paramref name="linkScope"/>.
    /// </summary>
    /// <param name="linkScope">Область связи.</param>
    /// <returns>true, если можно удалить область, иначе false.</returns>
    bool CanRemoveScope(ILinkScope linkScope);

    /// <summary>
    /// Добавить область связи <paramref name="linkScope"/>.
    /// </summary>
    /// <param name="linkScope">Область связи.</param>
    /// <returns>true, если добавление прошло успешно, иначе false.</returns>
    bool AddScope(ILinkScope linkScope);

    /// <summary>
    /// Удалить область связи <paramref name="linkScope"/>.
    /// </summary>
    /// <param name="linkScope">Область связи.</param>
    /// <returns>true, если удаление прошло успешно, иначе false.</returns>
    bool RemoveScope(ILinkScope linkScope);

    /// <summary>
    /// Узнать, можно ли создать экземпляр связи принудительно.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемая элемент с концом, для которого вызван метод.</param>
    /// <param name="thisEndLinkableItem">Связываемый элемент с обратным концом.</param>
    /// <returns>True - можно, false - нельзя.</returns>
    bool CanCreateLinkInstance(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem);

    /// <summary>
    /// Узнать, можно ли создать экземпляры связи принудительно.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемый элемент с концом, для которого вызван метод.</param>
    /// <param name="thisEndLinkableItems">Связываемые элементы с обратным концом.</param>
    /// <returns>True - можно, false - нельзя.</returns>
    bool CanCreateLinkInstances(ILinkable otherEndLinkableItem, IEnumerable<ILinkable> thisEndLinkableItems);
    
    /// <summary>
    /// Создать экземпляр связи.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемый элемент с концом, для которого вызван метод.</param>
    /// <param name="thisEndLinkableItem">Связываемый элемент с обратным концом.</param>
    /// <returns>Созданный экземпляр связи.</returns>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    ILinkInstance CreateLinkInstance(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem);

    /// <summary>
    /// Создать несколько экземпляров связи.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемый элемент с концом, для которого вызван метод.</param>
    /// <param name="thisEndLinkableItems">Связываемые элементы с обратным концом.</param>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    void CreateLinkInstances(ILinkable otherEndLinkableItem, IEnumerable<ILinkable> thisEndLinkableItems);
    
    /// <summary>
    /// Удалить экземпляр связи.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемый элемент с концом, для которого вызван метод.</param>
    /// <param name="thisEndLinkableItem">Связываемый элемент с обратным концом.</param>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    void DeleteLinkInstance(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem);

    /// <summary>
    /// Удалить все экземпляры связи для <paramref name="otherEndLinkableItem"/>.
    /// </summary>
    /// <param name="otherEndLinkableItem">Связываемый элемент с концом, для которого вызван метод.</param>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    void DeleteLinkInstances(ILinkable otherEndLinkableItem);

    #endregion
}
