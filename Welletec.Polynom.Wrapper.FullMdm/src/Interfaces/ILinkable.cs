using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс для связываемого элемента.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILinkable : ILocateableApiObject
{
    #region Свойства

    /// <summary>
    /// Прикрепленный элемент.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    IElement LinkedElement { get; }

    /// <summary>
    /// Владелец-группа.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    IGroup OwnerGroup { get; }

    /// <summary>
    /// Связи.
    /// </summary>
    IModelCollection<ILink> Links { get; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkable WrapperLinkable { get; }

    #endregion
    
    #region Методы

    /// <summary>
    /// Получить экземпляр связи для связи <paramref name="link"/>.
    /// </summary>
    /// <param name="link">Связь.</param>
    /// <returns>Экземпляр связи.</returns>
    ILinkInstance GetLinkInstance(ILink link);
    
    /// <summary>
    /// Получить связь для конца определения связи <paramref name="linkDefinitionEnd"/>.
    /// </summary>
    /// <param name="linkDefinitionEnd">Конец определения связи.</param>
    /// <returns>Связь.</returns>
    ILink GetLink(ILinkDefinitionEnd linkDefinitionEnd);

    /// <summary>
    /// Построить дерево концов определения связи.
    /// </summary>
    /// <param name="options">Параметры обхода определения связи. Если не задать, то будут перебираться только связи с текущим элементом.</param>
    /// <param name="showMultiplicities">Показываемые множественности.</param>
    /// <returns>Дерево концов определения связи.</returns>
    ILinkableEndsTree CreateLinkableEndsTree(
        LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None, 
        ISet<LinkEndMultiplicity> showMultiplicities = null);

    /// <summary>
    /// Построить дерево связей.
    /// </summary>
    /// <param name="options">Параметры обхода. Если не задать, то будут перебираться только связи с текущим элементом.</param>
    /// <returns>Дерево связей текущего элемента.</returns>
    IElementLinksTree CreateLinksTree(
        ElementLinksTreeOptions options = ElementLinksTreeOptions.None);

    #endregion
}
