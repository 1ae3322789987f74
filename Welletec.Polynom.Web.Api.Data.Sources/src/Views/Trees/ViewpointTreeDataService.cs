/*
 * Serves the viewpoint-related children of a classification tree node one page at a time, keeping
 * the tree, last filter, parent object, page number and child enumerator as instance state between
 * calls. GetViewpointNodeAsync either rebuilds the enumerator, applying the filter through
 * EnsureClassificationTreeAsync and skipping earlier pages, or, for the next page of the same
 * query, resumes from the enumerator's current child. ProcessClassificationTreeItem maps that
 * child and counts it only when it holds a viewpoint group, viewpoint or catalog. Calls on one
 * instance share this cursor, so the order of page requests matters.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode;
using ClassificationTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions;
using IViewpointGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointGroup;
using IViewpoint = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint;
using IViewpointCatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

public class ViewpointTreeDataService : DataService<ITreeNode>, IViewpointTreeDataService
{
    private readonly ILogger<ViewpointTreeDataService> _logger;
    
    /// <summary>
    /// Created on first use and reused afterwards, so a filter applied to it stays in effect until
    /// changed or cleared.
    /// </summary>
    private IClassificationTree? _apiClassificationTree;
    private int _pageNumber;
    private string _filterString = string.Empty;
    private IIdentifiableObject? _nodeObject;
    /// <summary>
    /// Cursor over the current parent's children; between calls its Current holds the first child
    /// of the next page.
    /// </summary>
    private IEnumerator<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode> _nodeEnumerator;

    public ViewpointTreeDataService(
        ILogger<ViewpointTreeDataService> logger,
        ISession session) : base(session)
    {
        _logger = logger;
    }

    #region Получение данных
    
    /// <summary>
    /// Проверяет и инициализирует объект Дерева классификаторов точек обзора (API-модель)
    /// </summary>
    /// <param name="filterString">Строка фильтра по наименованию</param>
    private void EnsureClassificationTreeAsync(string filterString = "")
    {
        if (_apiClassificationTree is null)
        {  
            _apiClassificationTree = 
                Session.Objects.CreateClassificationTree(ClassificationTreeOptions.ShowViewpoints);
        }

        // The tree is filtered again only when the string differs from the last one; an empty
        // string clears the filter instead.
        if (!filterString.Equals(_filterString))
        {
            _filterString = filterString;
            if (string.IsNullOrEmpty(filterString))
            {
                _apiClassificationTree.ClearFilter();
                return;
            }

            _apiClassificationTree.Filter(filterString, Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions.Name);
        }
    }

    /// <summary>
    /// A null node gives false, because the null-conditional makes the pattern test fail.
    /// </summary>
    private static bool IsViewpointItem(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode? node) =>
        node?.NodeObject is IViewpointGroup or IViewpoint or IViewpointCatalog;

    /// <summary>
    /// Children that are not viewpoint items are skipped without changing endIndex, so endIndex
    /// counts only returned items.
    /// </summary>
    private void ProcessClassificationTreeItem(List<IClassificationTreeNode> queryResult, ref int endIndex)
    {
        var apiCurrentItem = _nodeEnumerator?.Current;
        if (IsViewpointItem(apiCurrentItem))
        {
            var currentItem = ClassificationTreeNodeMapper.ToClassificationTreeNode(apiCurrentItem);
            // A node with no children is marked as a leaf.
            currentItem.Leaf = apiCurrentItem.Children.Count == 0;
            currentItem.IconCode = HaveIconMapper.GetIconCode(apiCurrentItem);
            queryResult.Add(currentItem);
            endIndex++;
        }
    }
    
    /// <summary>
    /// Получение дочерних элементов/страницы дерева
    /// </summary>
    /// <param name="nodeObject">Объект родительского элемента <see cref="IIdentifiableObject"/></param>
    /// <param name="pageNumber">Номер страницы для пагинации</param>
    /// <param name="pageSize">Размер страницы для пагинации</param>
    /// <param name="filterString">Строка фильтра для фильтрации элементов дерева</param>
    /// <param name="cancellationToken">Токен отмены операции</param>
    /// <returns>Возвращает объект <see cref="IPaginatedList<ITreeNode>"/> с дочерними элементами родителя</returns>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetViewpointNodeAsync(
	    IIdentifiableObject nodeObject,  
        int pageNumber, 
        int pageSize, string filterString = "", 
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var queryResult = new List<IClassificationTreeNode>();
        // When filterString is empty, null and empty count as the same filter; otherwise an exact,
        // case-sensitive match is required.
        var isSameFilter = string.IsNullOrEmpty(filterString)
            ? string.IsNullOrEmpty(filterString) && string.IsNullOrEmpty(_filterString)
            : filterString.Equals(_filterString);

        // Если попросили следующую страницу и фильтры и объекты не изменились, в _nodeEnumerator.Current
        // останется сохраненный элемент и алгоритм продвинется на следующий.

        // Фильтр изменился? Заново получаем _nodeEnumerator и эмулируем его прокрутку до начала страницы
        if (pageNumber == 1 || pageNumber != _pageNumber + 1 || !isSameFilter ||
            !nodeObject.Equals(_nodeObject ?? new IdentifiableObject()))
        {
            // The cursor is rebuilt for page 1, for any page that does not follow the last one, or
            // when the filter or parent object changed.
            EnsureClassificationTreeAsync(filterString);
            var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());

            // Only the first node found for the object is used; if none is found, an empty page is
            // returned.
            if (_apiClassificationTree?.FindNodeRecursive(apiObject).FirstOrDefault() is { } node)
            {
                _nodeEnumerator = node.Children.GetEnumerator();
            }
            else
            {
                return new PaginatedList<IClassificationTreeNode>();
            }
                
            _filterString = filterString;
            _nodeObject = nodeObject;

            // Пропускаем pageSize * (pageNumber - 1) элементов 
            var hasItem = _nodeEnumerator.MoveNext();
            // The skip counts only the children ProcessClassificationTreeItem would add, so skipped
            // pages and returned pages count items the same way.
            for (var i = 0; hasItem && i < pageSize * (pageNumber - 1); hasItem = _nodeEnumerator.MoveNext())
            {
                // Only viewpoint items count toward the skip. For example, with pageSize 10 and
                // pageNumber 3, the loop stops after the 20th viewpoint child and leaves Current
                // on the child after it.
                if (IsViewpointItem(_nodeEnumerator.Current))
                {
                    i++;
                }
            }

            // An empty page is returned when Current is null after the skip.
            if (_nodeEnumerator?.Current == null)
            {
                return new PaginatedList<IClassificationTreeNode>();
            }
        }
     
        // Обработка первого узла если это не выполнялось в цикле MoveNext()
        var endIndex = pageSize * (pageNumber - 1); 
        // Current is either the first child after the skipped pages or the child already moved
        // onto by the previous call's look-ahead, so it is processed before any further MoveNext.
        ProcessClassificationTreeItem(queryResult, ref endIndex);

        // A non-positive page number or size reads all remaining children into one result.
        if (pageNumber > 0 && pageSize > 0)
        {
            while (endIndex < pageSize * pageNumber && _nodeEnumerator != null && _nodeEnumerator.MoveNext())
            {
                ProcessClassificationTreeItem(queryResult, ref endIndex);
            }
        }
        else
        {
            while (_nodeEnumerator != null && _nodeEnumerator.MoveNext())
            {
                ProcessClassificationTreeItem(queryResult, ref endIndex);
            }
        }
 
	    // This look-ahead leaves Current on the next page's first child. Because that child may
	    // not be a viewpoint item, hasNextPage can be true even when no further viewpoint items
	    // follow.
	    var hasNextPage = _nodeEnumerator is not null && _nodeEnumerator.MoveNext();
        _pageNumber = pageNumber;

        // endIndex is the absolute count at the end of this page; for example, it is 25 when page
        // 3 of size 10 returns five items.
        return new PaginatedList<IClassificationTreeNode>(queryResult, endIndex, pageNumber, pageSize, hasNextPage);
    }
    #endregion
}
