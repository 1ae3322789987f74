/*
 * Returns one page of a viewpoint classification tree node's children, keeping only viewpoint
 * groups, viewpoints and catalogs. The repository keeps the tree, the last filter, node and page
 * number and a live child enumerator between calls. A request for the page right after the
 * previous one, with the same node and filter, resumes that enumerator; any other request
 * re-applies the filter, finds the node again and skips ahead to the page start.
 */
namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees;

using Microsoft.Extensions.Logging;

using Welletec.Polynom.Api;

using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;

using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

using ITreeNode = Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode;
using ApiTreeNode = Welletec.Polynom.Api.ITreeNode;
/// <summary>
/// Репозиторий для работы с "ветками справочника видов"
/// </summary>
public class ViewpointTreeRepository : Repository<ITreeNode>, IViewpointTreeRepository
{
    #region [-Private-]

    /// <summary>
    /// Поле, хранящее ссылку на экземпляр логгера. 
    /// </summary>
    readonly ILogger<ViewpointTreeRepository> _logger;

    /// <summary>
    /// Paging state from the last GetViewpointNodeAsync call; resuming only works when the same
    /// instance serves consecutive pages.
    /// </summary>
    private string _filterString = string.Empty;
    private IClassificationTree? _classificationTree;
    private int _pageNumber = 0;
    private IIdentifiableObject? _nodeObject;
    private IEnumerator<ApiTreeNode>? _nodeEnumerator;



    /// <summary>
    /// Creates the viewpoint tree on first use and changes its filter only when filterString
    /// differs from the stored one: empty clears it, anything else filters by name.
    /// </summary>
    void EnsureClassificationTreeAsync(string filterString = "")
    {
        if (_classificationTree is null)
        {
            _classificationTree = Session.Objects.CreateClassificationTree(ClassificationTreeOptions.Viewpoints);
        }

        if (!filterString.Equals(_filterString))
        {
            _filterString = filterString;
            if (string.IsNullOrEmpty(filterString))
            {
                _classificationTree.ClearFilter();
            }
            else
            {
                _classificationTree.Filter(filterString, TreeFilterOptions.byName);
            }
        }
    }

    /// <summary>
    /// Maps the current child only if it is a viewpoint group, viewpoint or catalog; a leaf has no
    /// children. Skipped objects leave endIndex unchanged, so they do not count toward the page
    /// size.
    /// </summary>
    void ProcessClassificationTreeItem(List<IClassificationTreeNode> queryResult, ref int endIndex)
    {
        var nodeObject = _nodeEnumerator?.Current?.NodeObject;
        if (nodeObject is IViewpointGroup || nodeObject is IViewpoint || nodeObject is IViewpointCatalog)
        {
            IClassificationTreeNode viewpointTreeNode = ClassificationTreeNodeMapper.ToClassificationTreeNode(_nodeEnumerator!.Current);
            viewpointTreeNode.Leaf = _nodeEnumerator.Current.Children.Count == 0;
            viewpointTreeNode.IconCode = HaveIconMapper.GetIconCode(_nodeEnumerator!.Current);
            queryResult.Add(viewpointTreeNode);
            endIndex++;
        }
    }
    #endregion

    #region [-Constructor-]

    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="logger">экземпляр логгера</param>
    /// <param name="session">сессия пользователя</param>
    public ViewpointTreeRepository(ILogger<ViewpointTreeRepository> logger, ISession session) : base(session)
    {
        _logger = logger;
    }

    #endregion

    #region [-GetNodeAsync-]

    /// <summary>
    /// <inheritdoc cref="IViewpointTreeRepository.GetViewpointNodeAsync" />
    /// </summary>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetViewpointNodeAsync(
        IIdentifiableObject nodeObject, int pageNumber, int pageSize, string filterString = "",
        CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var queryResult = new List<IClassificationTreeNode>();

            // A null and an empty filter count as the same filter.
            bool sameFilter = string.IsNullOrEmpty(filterString)
                ? string.IsNullOrEmpty(_filterString)
                : filterString.Equals(_filterString);
            // Resuming needs page 2 or later, exactly one past the last page, with the same filter
            // and node; before any node is stored, nodeObject is compared with a new
            // IdentifiableObject.
            bool continuePaging = pageNumber != 1 && pageNumber == _pageNumber + 1 && sameFilter &&
                nodeObject.Equals(_nodeObject ?? new IdentifiableObject());

            if (!continuePaging)
            {
                EnsureClassificationTreeAsync(filterString);
                IApiObject? nodeIdentifier = Session.Objects.Get(CreateApiIdentifier(nodeObject));

                // Only the first recursive match is used; with no tree or no match an empty page
                // is returned.
                ApiTreeNode? node = _classificationTree?.FindNodeRecursive(nodeIdentifier).FirstOrDefault();
                if (node is not null)
                {
                    _nodeEnumerator = node.Children.GetEnumerator();
                }
                else
                {
                    return new PaginatedList<IClassificationTreeNode>();
                }

                _filterString = filterString;
                _nodeObject = nodeObject;

                // The first MoveNext lands on child 1, and the loop moves pageSize*(pageNumber-1)
                // more times: with pageSize 10 and page 3 it stops on child 21.
                _nodeEnumerator.MoveNext();
                for (int i = 1; i <= (pageSize * (pageNumber - 1)) && _nodeEnumerator.MoveNext(); i++)
                {
                }
                if (_nodeEnumerator?.Current is null)
                {
                    return new PaginatedList<IClassificationTreeNode>();
                }
            }

            // endIndex starts at the page offset, 20 in that example, and the current child is
            // handled first because the enumerator already rests on it.
            int endIndex = pageSize * (pageNumber - 1);
            ProcessClassificationTreeItem(queryResult, ref endIndex);
            // With positive page number and size, mapping stops once endIndex reaches
            // pageSize*pageNumber, 30 here; otherwise every remaining child is read.
            if (pageNumber > 0 && pageSize > 0)
            {
                while (endIndex < pageSize * pageNumber && _nodeEnumerator!.MoveNext())
                {
                    ProcessClassificationTreeItem(queryResult, ref endIndex);
                }
            }
            else
            {
                while (_nodeEnumerator!.MoveNext())
                {
                    ProcessClassificationTreeItem(queryResult, ref endIndex);
                }
            }

            // Probing for more leaves the enumerator on the next unread child, which is the item a
            // resumed call maps first.
            bool hasMore = _nodeEnumerator!.MoveNext() ? true : false;
            _pageNumber = pageNumber;
            return new PaginatedList<IClassificationTreeNode>(queryResult, endIndex, pageNumber, pageSize, hasMore);
        },
        cancellationToken);
    }

    #endregion
}
