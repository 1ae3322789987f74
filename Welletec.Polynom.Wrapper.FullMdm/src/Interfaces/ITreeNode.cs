using System;
using System.Collections.Generic;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

#pragma warning disable 1591

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Элемент дерева
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITreeNode : IApiObject
    {
        #region IModelCollection<ITreeNode> Children
        /// <summary>
        /// Дочерние элементы
        /// </summary>
        IModelCollection<ITreeNode> Children { get; }

        #endregion

        #region ITreeNode Parent
        /// <summary>
        /// Родительский узлёл
        /// </summary>
        [MetaMemberType(MemberTypes.RoleDefault)]
        ITreeNode Parent { get; }

        #endregion

        #region ITree Tree
        /// <summary>
        /// Родительское дерево
        /// </summary>
        [MetaMemberType(MemberTypes.RoleDefault)]
        ITree Tree { get; }

        #endregion

        #region string DisplayName

        /// <summary>
        /// Имя
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string DisplayName { get; }

        #endregion

        #region IconCode

        /// <summary>
        /// Код основной иконки
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int IconCode { get; }

        #endregion

        #region IApiObject NodeObject

        /// <summary>
        /// Объект, который представлен данным элементом дерева
        /// </summary>
        [MetaMemberType(MemberTypes.RoleDefault)]
        IApiObject NodeObject { get; }

        #endregion

        #region string Location

        /// <summary>
        /// Путь к объекту в дереве
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Location { get; }

        #endregion

        #region TreeElement WrapperTreeNode (не требует реализации)

        /// <summary>
        /// Возвращает элемент (узел) дерева с использованием обертки
        /// </summary>
        TreeElement WrapperTreeNode { get; }

        #endregion

        #region int GetIndex
        /// <summary>Выполняет поиск индекса объекта среди дочерних объектов его родителя</summary>
        /// <exception cref="WrapperGetterException">Невалидное значение свойства <see cref="Parent"/></exception>
        /// <exception cref="WrapperGetterException">Объект не найден среди дочерних объектов родительского объекта <see cref="Parent"/></exception>
        int GetIndex();
        #endregion

        #region FindNode
        /// <summary>
        /// Выполняет поиск узла дерева в текущем узле
        /// </summary>
        /// <param name="apiObject">Объект апи</param>
        /// <exception cref="WrapperArgumentNullException">Выбрасывается в случае невалидного входного параметра <paramref name="apiObject"/></exception>
        ITreeNode FindNode(IApiObject apiObject);
        #endregion

        #region FindNodeRecursive
        /// <summary>
        /// Выполняет рекурсивный поиск всех узлов дерева в текущем узле
        /// </summary>
        /// <param name="apiObject">Искомый объект</param>
        /// <exception cref="WrapperArgumentNullException">Выбрасывается в случае невалидного входного параметра <paramref name="apiObject"/></exception>
        IReadOnlyList<ITreeNode> FindNodeRecursive(IApiObject apiObject);
        #endregion
    }
}
