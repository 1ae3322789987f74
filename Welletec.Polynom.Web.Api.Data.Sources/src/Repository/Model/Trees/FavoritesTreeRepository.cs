/*
 * Serves the current user's favorites tree to API callers as mapped view nodes. Each public method
 * runs on a thread-pool task, gets the tree through the shared pagination helper with
 * GetFavoritesTree as the tree source, and converts session nodes with MapFavoritesTreeNode. The
 * root query returns only the root node, and the single-node query looks up one object in the
 * whole tree. The children query hands paging to the helper and passes ProcessFavoritesTreeNode as
 * the per-node callback. Filtering here only flags matching nodes through FilterConditionApply;
 * the mapping itself drops no node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Api.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees
{
    /// <summary>
    /// Репозиторий избранного
    /// </summary>
    public class FavoritesTreeRepository : Repository<Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode>, IFavoritesTreeRepository
    {
        /// <summary>
        /// Хелпер для пагинации дерева
        /// </summary>
        private readonly TreePaginationHelper<IFavoritesTreeNode, FavoritesTreeOptions, ITreeNode> _paginationHelper;
        
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<FavoritesTreeRepository> Logger { get; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="logger">logger</param>
        /// <param name="session">Сессия</param>
        public FavoritesTreeRepository(ILogger<FavoritesTreeRepository> logger, ISession session) : base(session)
        {
            Logger = logger;
            // One helper instance is created per repository and is shared by all three public
            // methods, so every tree request from this repository goes through it.
            _paginationHelper = new TreePaginationHelper<IFavoritesTreeNode, FavoritesTreeOptions, ITreeNode>();
        }
        
        /// <summary>
        /// Получить избранное
        /// </summary>
        /// <param name="options">Параметры дерева</param>
        private IFavoritesTree GetFavoritesTree(FavoritesTreeOptions options)
        {
            // The tree is read from the options of the session's current user, so the result
            // depends on who is signed in to the session.
            return Session.SecurityManager.CurrentUser.Options.GetFavoritesTree(options);
        }
        
        /// <summary>
        /// Преобразовать ITreeNode в IFavoritesTreeNode
        /// </summary>
        /// <param name="currentItem">Узел</param>
        /// <param name="filterString">Строка фильтрации</param>
        /// <param name="filterOptions">Параметры фильтрации</param>
        private IFavoritesTreeNode MapFavoritesTreeNode(
            ITreeNode currentItem, 
            string filterString, 
            TreeFilterOptions filterOptions = TreeFilterOptions.NameCodeDescription)
        {
            // The mapper is called before the null check below, so it also receives a null node
            // when one is passed in.
            var treeNodeView = FavoritesTreeNodeMapper.ToFavoritesTreeNode(currentItem);

            // A null node skips the leaf, icon and applicability fields, and later also skips the
            // description and code checks, so only the name check can run for it.
            if (currentItem != null)
            {
                // A node counts as a leaf only when it has no children at that moment; for
                // example, a folder with 0 children is sent as a leaf.
                treeNodeView.Leaf = currentItem.Children.Count == 0;
                // Получение иконки
                treeNodeView.IconCode = HaveIconMapper.GetIconCode(currentItem);
                // Получение свойств HaveApplicability
                treeNodeView.Applicability = HaveApplicabilityMapper.GetApplicability(currentItem);
            }
            
            // A null or empty filter leaves FilterConditionApply untouched. In this method the
            // flag is only ever set to true and never reset.
            if (!string.IsNullOrEmpty(filterString))
            {
                // The name check runs whatever the filter options are, and it is case-insensitive;
                // for example, the filter "pump" matches the name "Main Pump".
                if (!string.IsNullOrEmpty(treeNodeView.Name) 
                    && treeNodeView.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    treeNodeView.FilterConditionApply = true;
                }
                
                // The three checks are combined with OR, so any single matching field sets the
                // flag.
                if (filterOptions.HasFlag(TreeFilterOptions.Description) && currentItem != null)
                {
                    // The description is compared as plain text. Nodes whose object has no
                    // description support give null here and cannot match.
                    var description = (currentItem.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                    
                    if (description != null 
                        && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        treeNodeView.FilterConditionApply = true;
                    }
                }
                
                if (filterOptions.HasFlag(TreeFilterOptions.Code) && currentItem != null)
                {
                    // Only objects that expose a code can match here; any other object gives a
                    // null code and is skipped.
                    var code = (currentItem.NodeObject as ICodeableApiObject)?.Code;
                    
                    if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        treeNodeView.FilterConditionApply = true;
                    }
                }
            }

            return treeNodeView;
        }
        
        /// <summary>
        /// Обработать узел
        /// </summary>
        /// <param name="enumerator">Обходчик</param>
        /// <param name="mappedNodes">Обработанные узлы</param>
        /// <param name="filterString">Строка фильтрации</param>
        /// <param name="filterOptions">Транслируемый тип фильтра</param>
        /// <param name="endIndex">Конечный индекс</param>
        private void ProcessFavoritesTreeNode(
            IEnumerator<ITreeNode> enumerator,
            List<IFavoritesTreeNode> mappedNodes,
            string filterString,
            TreeFilterOptions filterOptions,
            ref int endIndex)
        {
            // The helper must have advanced the enumerator with a successful MoveNext before
            // calling, because Current has no defined value before that.
            var currentItem = enumerator.Current;
            
            var treeNodeView = MapFavoritesTreeNode(currentItem, filterString, filterOptions);

            mappedNodes.Add(treeNodeView);
            // The index is passed by reference, so each mapped node moves the caller's end index
            // forward by one, which keeps it in step with mappedNodes.
            endIndex++;
        }

        /// <summary>
        /// Асинхронно получить дерево
        /// </summary>
        /// <param name="options">Параметры дерева</param>
        /// <param name="filterString">Строка фильтрации</param>
        /// <param name="filterOptions">Параметры фильтрации</param>
        /// <param name="cancellationToken">Токен отмены</param>
        /// <returns>Список объектов</returns>
        public async Task<IPaginatedList<IFavoritesTreeNode>> GetFavoritesTreeAsync(
            FavoritesTreeOptions options = FavoritesTreeOptions.All,
            string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.NameCodeDescription,
            CancellationToken cancellationToken = default)
        {
            // The cancellation token only stops the task if it is cancelled before the task
            // starts; the work inside does not check it.
            return await Task.Run(() =>
            {
                // The tree is requested with an empty filter string. The caller's filter is used
                // only when the root node is mapped below.
                var rootNode = _paginationHelper.EnsureTree(
                    string.Empty, 
                    filterOptions, 
                    options, 
                    TreePaginationHelper<IFavoritesTreeNode, FavoritesTreeOptions, ITreeNode>.GetTree(GetFavoritesTree)).RootNode;
                
                // Only the root is mapped, so a matching filter can flag only the root and none of
                // its descendants.
                var mappedNode = MapFavoritesTreeNode(rootNode, filterString, filterOptions);

                // No paging happens here: the result always holds exactly one item, with 1 page
                // and a total count of 1.
                return new PaginatedList<IFavoritesTreeNode>
                {
                    Items = new List<IFavoritesTreeNode> { mappedNode }, 
                    TotalPages = 1, 
                    TotalCount = 1
                };
            }, cancellationToken);
        }

        /// <summary>
        /// Асинхронно получить объект дерева
        /// </summary>
        /// <param name="nodeObject">Объект папки</param>
        /// <param name="cancellationToken">Токен отмены</param>
        /// <returns>Объект</returns>
        public async Task<IFavoritesTreeNode> GetFavoritesTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                // Fixed options and an empty filter are used, so the lookup always searches the
                // full favorites tree whatever options the caller used elsewhere.
                var tree = _paginationHelper.EnsureTree(
                    string.Empty, 
                    TreeFilterOptions.NameCodeDescription, 
                    FavoritesTreeOptions.All, 
                    TreePaginationHelper<IFavoritesTreeNode, FavoritesTreeOptions, ITreeNode>.GetTree(GetFavoritesTree));
                
                // The view object is turned into an API identifier and resolved through the
                // session, because the tree search works on session objects.
                var apiObject = Session.Objects.Get(CreateApiIdentifier(nodeObject));

                var nodesByObject = tree.FindNodeRecursive(apiObject);

                ITreeNode treeNode = null;

                // The property pattern is false for a null list as well as an empty one. When an
                // object appears more than once, the first node found is used.
                if (nodesByObject is { Count: > 0 })
                {
                    treeNode = nodesByObject[0];
                }

                if (treeNode == null)
                {
                    // The exception is thrown inside the task and reaches the caller when the
                    // returned task is awaited.
                    throw DataNotFoundException.TreeItem();
                }

                // A null filter means FilterConditionApply is never set on this single node.
                return MapFavoritesTreeNode(treeNode, null);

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
        public async Task<IPaginatedList<IFavoritesTreeNode>> GetFavoritesTreeNodeChildrenAsync(
            IIdentifiableObject nodeObject, 
            int pageNumber, 
            int pageSize,
            FavoritesTreeOptions options = FavoritesTreeOptions.All,
            string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.NameCodeDescription,
            CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                // Paging, filtering and lookup of the parent node are left to the helper, which
                // gets the tree source and the per-node callback as delegates.
                return _paginationHelper.ProcessTree
                (
                    Session,
                    nodeObject,
                    pageNumber,
                    pageSize,
                    options,
                    filterString,
                    filterOptions,
                    TreePaginationHelper<IFavoritesTreeNode, FavoritesTreeOptions, ITreeNode>.GetTree(GetFavoritesTree),
                    TreePaginationHelper<IFavoritesTreeNode, FavoritesTreeOptions, ITreeNode>.ProcessTreeNode(ProcessFavoritesTreeNode)
                );
            }, cancellationToken);
        }
    }
}
