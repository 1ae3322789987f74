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
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using TreeFilterOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions;

#pragma warning disable 1591

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Дерево
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITree : IApiObject
    {

        #region ITreeNode RootNode
        /// <summary>
        /// Корневой узел
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        ITreeNode RootNode { get; }

        #endregion

        #region IsFiltered

        /// <summary>
        /// Возвращает или устанавливает признак фильтрации дерева по данным
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsFiltered { get; }

        #endregion

        #region FilterString

        /// <summary>
        /// Возвращает или устанавливает строку фильтрации дерева по данным
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string FilterString { get; }

        #endregion

        #region FilterOptions

        /// <summary>
        /// Возвращает или устанавливает параметр фильтрации дерева по данным
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        TreeFilterOptions FilterOptions { get; }

        #endregion

        #region Tree WrapperTree (не требует реализации)

        /// <summary>
        /// Возвращает дерево с использованием обертки
        /// </summary>
        Common.Extensions.Model.VirtualTreeView.ITree WrapperTree { get; }

        #endregion

        #region Filter

        /// <summary>
        /// Установка фильтра по данным
        /// </summary>
        /// <param name="filterString">Фильтр</param>
        /// <param name="options">Параметр установки фильтра</param>
        /// <exception cref="ArgumentNullException">Невалидное значение входного параметра <paramref name="filterString"/></exception>
        /// <exception cref="WrapperArgumentOutOfRangeException">Невалидное значение (Unknown) входного параметра <paramref name="options"/></exception>
        void Filter(string filterString, TreeFilterOptions options = TreeFilterOptions.Name);

        #endregion

        #region ClearFilter

        /// <summary>
        /// Сбрасывает фильтр по данным
        /// </summary>
        void ClearFilter();

        #endregion

        #region GetAvailableTreeFilterOptions

        /// <summary>
        /// Возвращает доступные параметры фильтрации
        /// </summary>
        IReadOnlyList<TreeFilterOptions> GetAvailableTreeFilterOptions();

        #endregion

        #region FindNode
        /// <summary>
        ///Выполняет поиск узла дерева с заданным расположением
        /// </summary>
        /// <param name="location">Расположение</param>
        /// <exception cref="WrapperArgumentNullException">Невалидное значение входного параметра <paramref name="location"/>.</exception>
        /// <exception cref="WrapperArgumentException">Выбрасывается в случае, если входная строка <paramref name="location"/> равна пустой строке. </exception>
        ITreeNode FindNode(string location);
        #endregion

        #region FindNodeRecursive
        /// <summary>
        ///Выполняет поиск рекурсивно всех узлов дерева с заданным контекстом
        /// </summary>
        /// <param name="apiObject">Контекст</param>
        /// <exception cref="WrapperArgumentNullException">Выбрасывается в случае невалидного входного параметра <paramref name="apiObject"/></exception>
        IReadOnlyList<ITreeNode> FindNodeRecursive(IApiObject apiObject);
        #endregion

        #region ITreeNode GetNextFilterSuitableTreeNode
        /// <summary>
        /// Возвращает следующий узел в дереве, который удовлетворяет текущему фильтру
        /// </summary>
        /// <param name="treeNode">Текущий узел дерева</param>
        /// <exception cref="WrapperArgumentNullException">Выбрасывается в случае невалидного входного параметра <paramref name="treeNode"/></exception>
        /// <exception cref="WrapperArgumentOutOfRangeException">Выбрасывается в случае невалидного состояни класса, в котором :
        /// <see cref="IsFiltered"/> = true &amp;&amp;
        /// <see cref="FilterString"/> = null &amp;&amp;
        /// (<see cref="FilterOptions"/> = <see cref="TreeFilterOptions.Name"/> || <see cref="FilterOptions"/> = <see cref="TreeFilterOptions.ExactName"/>)</exception>
        ITreeNode GetNextFilterSuitableTreeNode(ITreeNode treeNode);
        #endregion

        #region ITreeNode GetPreviousFilterSuitableTreeNode
        /// <summary>
        /// Возвращает предыдущий узел в дереве, который удовлетворяет текущему фильтру
        /// </summary>
        /// <param name="treeNode">Текущий узел дерева</param>
        /// <exception cref="WrapperArgumentNullException">Выбрасывается в случае невалидного входного параметра <paramref name="treeNode"/></exception>
        /// <exception cref="WrapperArgumentOutOfRangeException">Выбрасывается в случае невалидного состояни класса, в котором :
        /// <see cref="IsFiltered"/> = true &amp;&amp;
        /// <see cref="FilterString"/> = null &amp;&amp;
        /// (<see cref="FilterOptions"/> = <see cref="TreeFilterOptions.Name"/> || <see cref="FilterOptions"/> = <see cref="TreeFilterOptions.ExactName"/>)</exception>
        ITreeNode GetPreviousFilterSuitableTreeNode(ITreeNode treeNode);
        #endregion
    }
}
