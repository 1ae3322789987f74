/*
 * Serves the session's formula tree to API callers as mapped view nodes. All public methods run on
 * a thread-pool task and use one pagination helper, with GetFormulaTree as the tree source. The
 * top-level and children queries hand paging to the helper and pass ProcessFormulaTreeNode as the
 * per-node callback. They differ only in that the top-level query sends a null node object. The
 * single-node query searches the full standard-view tree for one object and maps the first node it
 * finds.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode;
using ApiTreeNode = Welletec.Polynom.Api.ITreeNode;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Sources.Common;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees
{
    /// <summary>
    /// Репозиторий формул
    /// </summary>
    public class FormulaTreeRepository : Repository<TreeNode>, IFormulaTreeRepository
    {
        /// <summary>
        /// Хелпер для пагинации дерева
        /// </summary>
        private readonly TreePaginationHelper<ITreeNode, FormulaTreeOptions, ApiTreeNode> _paginationHelper;

        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<FormulaTreeRepository> Logger { get; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="logger">logger</param>
        /// <param name="session">Сессия</param>
        public FormulaTreeRepository(ILogger<FormulaTreeRepository> logger, ISession session) : base(session) 
        {
            Logger = logger;
            // The helper is created once per repository, so all methods of this repository share
            // it.
            _paginationHelper = new TreePaginationHelper<ITreeNode, FormulaTreeOptions, ApiTreeNode>();
        }
        
        /// <summary>
        /// Получить дерево формул
        /// </summary>
        /// <param name="options">Параметры дерева</param>
        private IFormulaTree GetFormulaTree(FormulaTreeOptions options)
        {
            // Unlike the favorites tree, this tree is built from the session's object collection
            // and does not depend on the current user.
            return Session.Objects.CreateFormulaTree(options);
        }

        /// <summary>
        /// Преобразовать ITreeNode в TreeNode
        /// </summary>
        /// <param name="currentItem">Узел</param>
        /// <param name="filterString">Строка фильтрации</param>
        /// <param name="filterOptions">Параметры фильтрации</param>
        private ITreeNode? MapFormulaTreeNode(
            ApiTreeNode currentItem, 
            string filterString, 
            TreeFilterOptions filterOptions = TreeFilterOptions.NameCodeDescription)
        {
            // There is no null guard: the node must be non-null, because its Children are read
            // right after mapping.
            var treeNode = TreeNodeMapper.ToTreeNode(currentItem);
            
            // A formula node is marked as a leaf when its child count is 0. No icon or
            // applicability data is filled in for formula nodes.
            treeNode.Leaf = currentItem.Children.Count == 0;
            
            // Without a filter string, FilterConditionApply keeps whatever value the mapper gave
            // it; this method only ever sets it to true.
            if (!string.IsNullOrEmpty(filterString))
            {
                // The name is always checked, case-insensitively, even when the options leave out
                // name matching; for example, "sum" matches "Total SUM".
                if (!string.IsNullOrEmpty(treeNode.Name) 
                    && treeNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    treeNode.FilterConditionApply = true;
                }
                
                // The description, when present, is reduced to plain text before the substring
                // test, so formatting does not affect the match.
                if (filterOptions.HasFlag(TreeFilterOptions.Description))
                {
                    var description = (currentItem.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                    
                    if (description != null 
                        && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        treeNode.FilterConditionApply = true;
                    }
                }
                
                // Code matching works only for objects that expose a code; any other object gives
                // null and never matches.
                if (filterOptions.HasFlag(TreeFilterOptions.Code))
                {
                    var code = (currentItem.NodeObject as ICodeableApiObject)?.Code;
                    
                    if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        treeNode.FilterConditionApply = true;
                    }
                }
            }

            return treeNode;
        }
        
        /// <summary>
        /// Обработать узел
        /// </summary>
        /// <param name="enumerator">Обходчик</param>
        /// <param name="mappedNodes">Обработанные узлы</param>
        /// <param name="filterString">Строка фильтрации</param>
        /// <param name="filterOptions">Транслируемый тип фильтра</param>
        /// <param name="endIndex">Конечный индекс</param>
        private void ProcessFormulaTreeNode(
            IEnumerator<ApiTreeNode> enumerator,
            List<ITreeNode> mappedNodes,
            string filterString,
            TreeFilterOptions filterOptions,
            ref int endIndex)
        {
            // The helper must have advanced the enumerator with a successful MoveNext before it
            // calls this method.
            var currentItem = enumerator.Current;
            
            var treeNode = MapFormulaTreeNode(currentItem, filterString, filterOptions);

            mappedNodes.Add(treeNode);
            // The end index is passed by reference and grows by exactly one per node added, so it
            // stays equal to the number of nodes this callback has appended.
            endIndex++;
        }

        /// <summary>
        /// Асинхронно получить дерево формул
        /// </summary>
        /// <param name="pageNumber">Текущая страница</param>
        /// <param name="pageSize">Размер страницы</param>
        /// <param name="options">Параметры дерева</param>
        /// <param name="filterString">Строка фильтрации</param>
        /// <param name="filterOptions">Параметры фильтрации</param>
        /// <param name="cancellationToken">Токен отмены</param>
        /// <returns>Список формул</returns>
        public async Task<IPaginatedList<ITreeNode>> GetFormulaTreeAsync(
            int pageNumber,
            int pageSize,
            FormulaTreeOptions options = FormulaTreeOptions.StandardView,
            string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.NameCodeDescription,
            CancellationToken cancellationToken = default)
        {
            // The token can only stop the task before it starts; the tree work itself never checks
            // for cancellation.
            return await Task.Run(() =>
            {
                // A null node object is passed, while the children query passes the node the
                // caller asked for.
                return _paginationHelper.ProcessTree
                (
                    Session,
                    null,
                    pageNumber,
                    pageSize,
                    options,
                    filterString,
                    filterOptions,
                    TreePaginationHelper<ITreeNode, FormulaTreeOptions, ApiTreeNode>.GetTree(GetFormulaTree),
                    TreePaginationHelper<ITreeNode, FormulaTreeOptions, ApiTreeNode>.ProcessTreeNode(ProcessFormulaTreeNode)
                );
            }, cancellationToken);
        }
        
        /// <summary>
        /// Асинхронно получить объект дерева формул
        /// </summary>
        /// <param name="nodeObject">Объект узла</param>
        /// <param name="cancellationToken">Токен отмены</param>
        /// <returns>Объект</returns>
        public async Task<ITreeNode> GetFormulaTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                // The standard view with an empty filter is used regardless of the options a
                // caller may use in other queries.
                var tree = _paginationHelper.EnsureTree(
                    string.Empty, 
                    TreeFilterOptions.NameCodeDescription, 
                    FormulaTreeOptions.StandardView, 
                    TreePaginationHelper<ITreeNode, FormulaTreeOptions, ApiTreeNode>.GetTree(GetFormulaTree));
                
                // The view object is resolved to its session API object, because FindNodeRecursive
                // matches nodes by that object.
                var apiObject = Session.Objects.Get(CreateApiIdentifier(nodeObject));

                var nodesByObject = tree.FindNodeRecursive(apiObject);

                ApiTreeNode treeNode = null;

                // The pattern rejects both a null and an empty result. If there are several
                // matches, only the first one is used.
                if (nodesByObject is { Count: > 0 })
                {
                    treeNode = nodesByObject[0];
                }

                if (treeNode == null)
                {
                    // This is thrown inside the task, so the caller sees it when awaiting the
                    // returned task.
                    throw DataNotFoundException.TreeItem();
                }

                // With a null filter no match flag is set. The null-forgiving operator only
                // silences the nullable return type, because the mapper's result is returned as
                // is.
                return MapFormulaTreeNode(treeNode, null)!;

            }, cancellationToken);
        }
        
        /// <summary>
        /// Асинхронно получить дочерние объекты дерева
        /// </summary>
        /// <param name="nodeObject">Объект папки</param>
        /// <param name="pageNumber">Текущая страница</param>
        /// <param name="pageSize">Размер страницы</param>
        /// <param name="options">Параметры дерева</param>
        /// <param name="filterString">Строка фильтрации</param>
        /// <param name="filterOptions">Параметры фильтрации</param>
        /// <param name="cancellationToken">Токен отмены</param>
        /// <returns>Объект</returns>
        public async Task<IPaginatedList<ITreeNode>> GetFormulaTreeNodeChildrenAsync(
            IIdentifiableObject nodeObject,
            int pageNumber, 
            int pageSize,
            FormulaTreeOptions options = FormulaTreeOptions.StandardView,
            string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.NameCodeDescription,
            CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                // All paging, filtering and parent lookup go through the helper, with the tree
                // source and the per-node mapping passed in as delegates.
                return _paginationHelper.ProcessTree
                (
                    Session,
                    nodeObject,
                    pageNumber,
                    pageSize,
                    options,
                    filterString,
                    filterOptions,
                    TreePaginationHelper<ITreeNode, FormulaTreeOptions, ApiTreeNode>.GetTree(GetFormulaTree),
                    TreePaginationHelper<ITreeNode, FormulaTreeOptions, ApiTreeNode>.ProcessTreeNode(ProcessFormulaTreeNode)
                );
            }, cancellationToken);
        }
    }
}
