using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using FavoritesTreeOptions = Welletec.Polynom.Web.Api.Client.Enums.FavoritesTreeOptions;
using TreeFilterOptions = Welletec.Polynom.Web.Api.Client.Enums.TreeFilterOptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

public class FavoritesTreeDataService : DataService<Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode>, IFavoritesTreeDataService
{
    private IFavoritesTree? _apiTree;
    private FavoritesTreeOptions? _options;

    public FavoritesTreeDataService(ILogger<FavoritesTreeDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    public ILogger<FavoritesTreeDataService> Logger { get; }

    private IFavoritesTree GetFavoritesTree(FavoritesTreeOptions options)
    {
        // Records the options so that a later child request can tell whether the cached tree was
        // built with different options.
        _options = options;
        // The web enum is converted to the API enum by its integer value, so both enums must keep
        // the same numeric members.
        var apiFavoritesTreeOptions = (Welletec.Polynom.Wrapper.FullMdm.Enums.FavoritesTreeOptions)Convert.ToInt32(options);
        return Session.SecurityManager.CurrentUser.Options.GetFavoritesTree(apiFavoritesTreeOptions);
    }

    private IFavoritesTreeNode MapFavoritesTreeNode(ITreeNode? apiCurrentItem, string? filterString,
        TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description |
                                          TreeFilterOptions.Code)
    {
        IFavoritesTreeNode favoritesTreeNode = FavoritesTreeNodeMapper.ToFavoritesTreeNode(apiCurrentItem);

        if (apiCurrentItem is not null)
        {
            // A node with no children is reported as a leaf so that the client does not request
            // its children.
            favoritesTreeNode.Leaf = apiCurrentItem.Children.Count == 0;
            favoritesTreeNode.IconCode = HaveIconMapper.GetIconCode(apiCurrentItem);
            favoritesTreeNode.Applicability = HaveApplicabilityMapper.GetApplicability(apiCurrentItem);
            favoritesTreeNode.AccessRight = AccessRightsMapper.GetAccessRight(apiCurrentItem.NodeObject);

        }

        // A node is only marked, never removed; each enabled test can set the flag, and none of
        // them clears it.
        if (!string.IsNullOrEmpty(filterString))
        {
            // The name is always tested, whatever the flags say, and the comparison ignores case
            // in the invariant culture.
            if (!string.IsNullOrEmpty(favoritesTreeNode.Name) &&
                favoritesTreeNode.Name!.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                favoritesTreeNode.FilterConditionApply = true;
            }

            if (filterOptions.HasFlag(TreeFilterOptions.Description) && apiCurrentItem is not null)
            {
                string? description =
                    (apiCurrentItem.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                if (description is not null && description.Contains(filterString!, StringComparison.InvariantCultureIgnoreCase))
                {
                    favoritesTreeNode.FilterConditionApply = true;
                }
            }

            if (filterOptions.HasFlag(TreeFilterOptions.Code) && apiCurrentItem is not null)
            {
                string? code = (apiCurrentItem.NodeObject as ICodeableApiObject)?.Code;
                if (code is not null && code.Contains(filterString!, StringComparison.InvariantCultureIgnoreCase))
                {
                    favoritesTreeNode.FilterConditionApply = true;
                }
            }
        }

        return favoritesTreeNode;
    }

    public async Task<IPaginatedList<IFavoritesTreeNode>> GetFavoritesTreeAsync(FavoritesTreeOptions options =
            FavoritesTreeOptions.ShowFavorites, string? filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description |
                                          TreeFilterOptions.Code, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Replaces the cached tree, so later child requests with the same options reuse this tree,
        // filter included.
        _apiTree = GetFavoritesTree(options);

        if (!string.IsNullOrEmpty(filterString))
        {
            // Filtering runs on the tree itself before the root is read, and an empty filter
            // leaves the tree unfiltered.
            _apiTree.Filter(filterString, (Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions)filterOptions);
        }

        var rootNode = _apiTree.RootNode;

        var root = MapFavoritesTreeNode(rootNode, filterString, filterOptions);

        // Only the root is returned, as a single page of one item; its children are fetched
        // through the child request.
        return new PaginatedList<IFavoritesTreeNode>
        {
            Items = new List<IFavoritesTreeNode>(1) { root }, TotalPages = 1, TotalCount = 1
        };
    }

    public async Task<IFavoritesTreeNode> GetFavoritesTreeNodeAsync(IIdentifiableObject nodeObject,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var favoritesTree = Session.SecurityManager.CurrentUser.Options
            .GetFavoritesTree((Welletec.Polynom.Wrapper.FullMdm.Enums.FavoritesTreeOptions)Convert.ToInt32(FavoritesTreeOptions.ShowFavorites));
        var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());
        var elements = favoritesTree.FindNodeRecursive(apiObject);
        ITreeNode? apiTreeNode = null;
        // If several matches are found, the first one is used, unlike the child request, which
        // rejects them.
        if (elements is not null && elements.Count > 0)
        {
            apiTreeNode = elements[0];
        }

        if (apiTreeNode is null)
        {
            throw DataNotFoundException.TreeItem();
        }

        // No filter string is passed, so the returned node is never marked as matching.
        var favoritesTreeNode = MapFavoritesTreeNode(apiTreeNode, null);

        return favoritesTreeNode;
    }

    /// <summary>
    /// Получить детей для узла дерева
    /// </summary>
    /// <param name="nodeObject">Объект дерева</param>
    /// <param name="pageNumber">Номер страницы для получения</param>
    /// <param name="pageSize">Размер страницы. Если 0 - вернуть всех</param>
    /// <param name="options">Опции дерева</param>
    /// <param name="filterString">Строка фильтрации</param>
    /// <param name="filterOptions">Опции фильтра</param>
    /// <param name="cancellationToken">Токен с информацией об отмене запроса</param>
    /// <exception cref="DataNotFoundException">Узел дерева не найден/не найден объект по ключу</exception>
    public async Task<IPaginatedList<IFavoritesTreeNode>> GetFavoritesTreeNodeChildrenAsync(
        IIdentifiableObject nodeObject, int pageNumber, int pageSize, FavoritesTreeOptions options =
            FavoritesTreeOptions.ShowFavorites, string? filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description |
                                          TreeFilterOptions.Code, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // опции дерева не меняются в разных вложениях, 
        // для избежания ошибки "коллекция изменилась" пересоздаем иерархию при смене опции дерева
        if (_apiTree is null || _options != options)
        {
            _apiTree = GetFavoritesTree(options);
        }

        // 1. Получим сам объект 
        var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());

        // 2. Обращаемся в АПИ и ищем объект в дереве
        var elements = _apiTree.FindNodeRecursive(apiObject);
        // Exactly one match is required; an object found in more than one place in the tree is
        // reported as not found, the same as an object that is absent.
        if (elements!.Count != 1)
        {
            throw DataNotFoundException.TreeItem();
        }

        var apiTreeNode = elements[0];

        // 3. Проверяем наличие неотфильтрованных дочерних элементов
        // для метода FindNodeRecursive фильтрация недоступна, поэтому используем дочерние неотфильтрованные элементы

        // 4. преобразуем в модель фронта

        var items = new List<IFavoritesTreeNode>();
        // The total counts every child, whether or not it matches the filter, because children are
        // read without the filter applied.
        var totalCount = apiTreeNode.Children.Count;
        bool hasNextPage = false;

        // если pageNumber = 0 или 1 и pageSize = 0, то вернуть всех
        // если pageNumber = 1 и размер страницы больше или равен размеру коллекции, то
        if (((pageNumber == 0 || pageNumber == 1) && pageSize == 0) || (pageNumber == 1 && totalCount <= pageSize))
        {
            var treeItemsList = apiTreeNode.Children.ToList();
            // hasNextPage = false - пэйджинга нет или уже вернули все элементы с первой страницы
            hasNextPage = false;
            foreach (var treeItem in treeItemsList)
            {
                var treeItemModel = MapFavoritesTreeNode(treeItem, filterString, filterOptions);
                items.Add(treeItemModel);
            }
        }
        // вернуть элементы с пэйджингом
        else
        {
            int skip = (pageNumber - 1) * pageSize;
            // The page is taken by index from the unfiltered child list; GetRange stops at the last
            // child, so the last page may be shorter; with pageNumber 0 and a nonzero
            // pageSize, skip is negative. For pageNumber 3 and pageSize 20, skip is 40 and the
            // page covers children 40 to 59.
            var treeItemsList = apiTreeNode.Children.GetRange(skip, pageSize);
            // остались еще элементы для возврата: после итерации по текущей странице остались еще
            if (skip + pageSize < totalCount)
            {
                hasNextPage = true;
            }

            foreach (var treeItem in treeItemsList)
            {
                var treeItemModel = MapFavoritesTreeNode(treeItem, filterString, filterOptions);
                items.Add(treeItemModel);
            }
        }

        return new PaginatedList<IFavoritesTreeNode>(items, totalCount, pageNumber, pageSize, hasNextPage);
    }
}
