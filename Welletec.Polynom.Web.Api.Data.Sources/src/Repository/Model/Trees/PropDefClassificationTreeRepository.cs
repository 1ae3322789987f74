using System;
using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Common.Extensions;
using Welletec.Polynom.Web.Api.Data.Icons;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using api = Welletec.Polynom.Api;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees
{
    /// <summary>
    /// Реализация репозитория для получения данных дерева определений свойств с классификацией.
    /// </summary>
    public class PropDefClassificationTreeRepository : Repository<Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode>, IPropDefClassificationTreeRepository
    {
        /// <summary>
        /// Помощник постраничной обработки дерева.
        /// </summary>
        private TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, api.ITreeNode> _paginationHelper;

        /// <summary>
        /// Логгер.
        /// </summary>
        public ILogger<PropDefClassificationTreeRepository> Logger { get; }
        /// <inheritdoc/>
        public PropDefClassificationTreeRepository(ILogger<PropDefClassificationTreeRepository> logger, ISession session) : base(session)
        {
            Logger = logger;
            _paginationHelper = new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, api.ITreeNode>();
        }

        public api.IPropDefClassificationTree GetPropDefClassificationTree(PropDefClassificationTreeOptions options)
        {
            // Each call builds a new tree from the session with the given options; reusing or
            // caching it is left to the pagination helper.
            return Session.Objects.CreatePropDefClassificationTree(options);
        }

        /// <summary>
        /// Приватный метод для маппинга отдельного узла.
        /// </summary>
        /// <param name="treeNode">Корневой элемент дерева.</param>
        /// <param name="filterString">Строка фильтрации.</param>
        /// <param name="filterOptions">Флаги применяемые при фильтрации дерева.</param>
        /// <returns>Сопоставленный узел PropertyTreeNode или null, если объект не определен.</returns>
        private IPropertyTreeNode MapNode(api.ITreeNode treeNode, string filterString, TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description | TreeFilterOptions.Code)
        {
            var node = treeNode.ToPropertyTreeNode();
            // A node counts as a leaf only when its loaded child collection is empty.
            node.Leaf = treeNode.Children.Count == 0;
            // A null or empty filter leaves FilterConditionApply untouched, so a node looked up by
            // identifier never carries a filter mark.
            if (!string.IsNullOrEmpty(filterString))
            {
                // Each field, the name included, is checked only when its flag is set.
                if (filterOptions.HasFlag(TreeFilterOptions.Name) && node.Name != null && node.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Each check below can only set the mark and never clears it, so a node is
                    // marked when any enabled field contains the filter text, compared
                    // case-insensitively.
                    node.FilterConditionApply = true;
                }
                if (filterOptions.HasFlag(TreeFilterOptions.Description))
                {
                    // A node object that has no description, or whose description is null, is
                    // skipped rather than failing; only the plain text of the description is
                    // searched.
                    var desc = (treeNode.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                    if (desc != null && desc.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        node.FilterConditionApply = true;
                    }
                }
                if (filterOptions.HasFlag(TreeFilterOptions.Code))
                {
                    var code = (treeNode.NodeObject as ICodeableApiObject)?.Code;
                    if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        node.FilterConditionApply = true;
                    }
                }
                // AbsoluteCode is checked only when the caller adds that flag; none of the default
                // flag sets in this class include it, so by default a match on the absolute code
                // alone does not mark the node.
                if (filterOptions.HasFlag(TreeFilterOptions.AbsoluteCode))
                {
                    var absCode = (treeNode.NodeObject as IAbsoluteCodeableApiObject)?.AbsoluteCode;
                    if (absCode != null && absCode.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        node.FilterConditionApply = true;
                    }
                }
            }
            // A node with no object is not treated as a system object; only objects stored as
            // metadata are.
            node.IsSystemObject = treeNode.NodeObject?.StorageType == ObjectStorageType.Metadata;
            // Table property columns take the icon of the object type of their source definition
            // instead of the icon set during the general mapping.
            if (treeNode.NodeObject is ITablePropertyDefinitionColumn tableColumn)
            {
                node.IconCode = IconTools.GetIconCode(tableColumn.PropertySource.Definition.ObjectType);
            }
            return node;
        }

        /// <summary>
        /// Приватный метод для обработки узла дерева свойств.
        /// </summary>
        /// <param name="enumerator">Перечислитель (enumerator).</param>
        /// <param name="mappedNodes">Список для сопоставленных узлов.</param>
        /// <param name="filterString">Строка фильтрации.</param>
        /// <param name="filterOptions">Настройки фильтрации.</param>
        /// <param name="endIndex">Конечный индекс.</param>
        public void ProcessPropertiesTreeNode(System.Collections.Generic.IEnumerator<api.ITreeNode> enumerator, System.Collections.Generic.List<IPropertyTreeNode> mappedNodes, string filterString, TreeFilterOptions filterOptions, ref int endIndex)
        {
            // The helper has already moved the enumerator onto the node to process, so this reads
            // Current without advancing it.
            var currentNode = enumerator.Current;
            var mappedNode = MapNode(currentNode, filterString, filterOptions);
            mappedNodes.Add(mappedNode);
            // endIndex counts the nodes added to the page, one per call, and the helper relies on
            // it to know where the page ends.
            endIndex++;
        }

        /// <summary>
        /// Получает дерево определений свойств с классификацией.
        /// </summary>
        /// <param name="options">Параметры дерева определений свойств с классификацией.</param>
        /// <param name="pageNumber">Номер страницы.</param>
        /// <param name="pageSize">Размер страницы.</param>
        /// <param name="filterString">Строка фильтрации.</param>
        /// <param name="filterOptions">Флаги применяемые при фильтрации дерева.</param>
        /// <param name="cancellationToken">Токен отмены выполнения запроса.</param>
        /// <returns>Задача, представляющая асинхронную операцию.</returns>
        public async Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassificationTreeAsync(int pageNumber, int pageSize, PropDefClassificationTreeOptions options = PropDefClassificationTreeOptions.None, string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description | TreeFilterOptions.Code, CancellationToken cancellationToken = default)
        {
            // The tree walk is synchronous, so it runs on a pool thread; the token only stops the
            // work from starting and does not interrupt a walk already under way.
            return await Task.Run(() => _paginationHelper.ProcessTree(
                Session,
                null,
                pageNumber,
                pageSize,
                options,
                filterString,
                filterOptions,
                new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, api.ITreeNode>.GetTree(GetPropDefClassificationTree),
                new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, api.ITreeNode>.ProcessTreeNode(ProcessPropertiesTreeNode)
            ), cancellationToken);
        }

        /// <summary>
        /// Асинхронный метод для получения дочерних элементов дерева определений свойств с классификацией.
        /// </summary>
        /// <param name="nodeObject">Родительский узел дерева определений свойств с классификацией.</param>
        /// <param name="pageNumber">Номер страницы.</param>
        /// <param name="pageSize">Размер страницы.</param>
        /// <param name="options">Параметры дерева определений свойств с классификацией.</param>
        /// <param name="filterString">Строка фильтрации.</param>
        /// <param name="filterOptions">Флаги применяемые при фильтрации дерева.</param>
        /// <param name="cancellationToken">Токен отмены выполнения запроса.</param>
        /// <returns>Задача, представляющая асинхронную операцию.</returns>
        /// <exception cref="OperationCanceledException">Операция была отменена.</exception>
        public async Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassificationTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, PropDefClassificationTreeOptions options = PropDefClassificationTreeOptions.None, string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description | TreeFilterOptions.Code, CancellationToken cancellationToken = default)
        {
            // Same walk as for the full tree, but starting from nodeObject, so only its subtree is
            // paged and filtered.
            return await Task.Run(() => _paginationHelper.ProcessTree(
                Session,
                nodeObject,
                pageNumber,
                pageSize,
                options,
                filterString,
                filterOptions,
                new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, api.ITreeNode>.GetTree(GetPropDefClassificationTree),
                new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, api.ITreeNode>.ProcessTreeNode(ProcessPropertiesTreeNode)
            ), cancellationToken);
        }

        /// <summary>
        /// Получает узел дерева определений свойств с классификацией (<see cref="IPropertyTreeNode"/>) по идентификатору.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта.</param>
        /// <param name="typeId">Идентификатор типа объекта.</param>
        /// <param name="cancellationToken">Токен отмены выполнения запроса.</param>
        /// <returns>Задача, представляющая асинхронную операцию.</returns>
        /// <exception cref="OperationCanceledException">Операция была отменена.</exception>
        /// <exception cref="DataNotFoundException">Узел дерева не найден.</exception>
        public async Task<IPropertyTreeNode> GetPropDefClassificationTreeNodeAsync(int objectId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                // The lookup always uses a tree with no filter and no options, so a node hidden by
                // a filtered request can still be found here.
                var tree = _paginationHelper.EnsureTree(string.Empty, TreeFilterOptions.Name | TreeFilterOptions.Description | TreeFilterOptions.Code, PropDefClassificationTreeOptions.None, new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, api.ITreeNode>.GetTree(GetPropDefClassificationTree));
                // The identifier is resolved to a session object first, because the tree search
                // matches nodes by their object rather than by raw numbers.
                var targetIdentifier = Session.Objects.Get(CreateApiIdentifier(objectId, typeId));
                var foundedNodes = tree.FindNodeRecursive(targetIdentifier);
                api.ITreeNode foundedNode = null;
                // A null or empty search result leads to the not-found exception below; when
                // several nodes hold the same object, the first one found is returned.
                if (foundedNodes != null && foundedNodes.Count > 0)
                {
                    foundedNode = foundedNodes[0];
                }
                if (foundedNode == null)
                {
                    throw DataNotFoundException.TreeItem();
                }
                else
                {
                    // Passing null as the filter maps the node without setting its filter mark.
                    return MapNode(foundedNode, null);
                }
            }, cancellationToken);
        }
    }
}
