/*
 * Serves two kinds of link-scope trees as paginated lists of mapped nodes: the session's
 * link-definition classification tree and the linkable-ends tree of one element, each running its
 * session work inside Task.Run. Classification-tree calls obtain the tree from a single
 * TreePaginationHelper, and child paging is delegated to that helper with
 * ProcessLinkScopesTreeNode as the per-node callback. The linkable-ends tree is kept in instance
 * fields together with the element id and options it was built for, and its children are paged
 * here by hand. Every returned node passes through MapLinkScopeTreeNode, which sets the leaf,
 * icon, system and filter-match flags.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Links;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Api.ITreeNode;
using TreeFilterOptions = Welletec.Polynom.Web.Api.Data.Interfaces.Enums.TreeFilterOptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees
{
    public class LinkScopesTreeRepository : Repository<Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode>, ILinkScopesTreeRepository
    {
        public ILogger<LinkScopesTreeRepository> Logger { get; }

        public LinkScopesTreeRepository(ILogger<LinkScopesTreeRepository> logger, ISession session) : base(session)
        {
            Logger = logger;
            // One helper per repository instance; every classification-tree method passes it
            // GetLinkDefClassificationTree as the factory that builds a tree for given options.
            _paginationHelperLinkDef = new TreePaginationHelper<ILinkScopeTreeNode, LinkDefClassificationTreeOptions, ITreeNode>();
        }

        /// <summary>
        /// Last linkable-ends tree built, plus the element id and options it was built with; the
        /// node and children methods compare against these to decide whether to rebuild.
        /// </summary>
        private ILinkableEndsTree? _linkableEndsTree;
        private int? _elementId;
        private LinkDefClassificationTreeOptions? _linkableEndsOptions;

        private readonly TreePaginationHelper<ILinkScopeTreeNode, LinkDefClassificationTreeOptions, ITreeNode>
            _paginationHelperLinkDef;

        /// <summary>
        /// Written from the current user's options by GetLinkDefClassificationTreeNodeChildrenAsync
        /// and GetElementLinkableEndsTreeNodeChildrenAsync before they process nodes, and read by
        /// ProcessLinkScopesTreeNode, so it carries per-call state through an instance field.
        /// </summary>
        private bool _viewApplicableOnly;

        private ILinkDefClassificationTree GetLinkDefClassificationTree(LinkDefClassificationTreeOptions options)
        {
            return Session.Objects.CreateLinkDefClassificationTree(options);
        }

        /// <summary>
        /// Records the element id and options, resolves the element, and builds its linkable-ends
        /// tree; callers store the returned tree in _linkableEndsTree.
        /// DataNotFoundException.Element is thrown when the element is not found.
        /// </summary>
        private ILinkableEndsTree GetElementLinkableEndsTree(int elementId, LinkDefClassificationTreeOptions options,
            string? filterString = null)
        {
            _elementId = elementId;
            _linkableEndsOptions = options;
            var element = Session.Objects.Get<IElement>(CreateApiIdentifier(elementId, IdentifiableObjectType.Element));
            if (element == null)
            {
                throw DataNotFoundException.Element();
            }

            var model = element.CreateLinkableEndsTree(options);
            // The tree is filtered only for a non-empty filterString; a null or empty string
            // leaves it unfiltered.
            if (!string.IsNullOrEmpty(filterString))
            {
                model.Filter(filterString);
            }

            return model;
        }

        /// <summary>
        /// Converts an API tree node to an ILinkScopeTreeNode and sets the leaf, icon,
        /// system-object and filter-match flags on it.
        /// </summary>
        private ILinkScopeTreeNode MapLinkScopeTreeNode(ITreeNode currentItem, string? filterString,
            TreeFilterOptions filterOptions = TreeFilterOptions.ByName | TreeFilterOptions.ByDescription |
                                              TreeFilterOptions.ByCode)
        {
            var linkTreeNode = LinkScopeTreeNodeMapper.ToLinkScopeTreeNode(currentItem);
            // A node counts as a leaf only when it currently has no children in the loaded tree.
            linkTreeNode.Leaf = currentItem.Children.Count == 0;
            switch (currentItem.NodeObject)
            {
                // A link definition end gets its own link icon, a link definition takes the icon
                // of its Source end, and any other object falls back to the generic icon mapper.
                case ILinkDefinitionEnd linkEnd:
                    linkTreeNode.IconCode = (int)LinkRepository.GetIconForLink(linkEnd);
                    break;
                case ILinkDefinition link:
                    linkTreeNode.IconCode = (int)LinkRepository.GetIconForLink(link.Source);
                    break;
                default:
                    linkTreeNode.IconCode = HaveIconMapper.GetIconCode(currentItem.NodeObject);
                    break;
            }

            linkTreeNode.IsSystemObject = currentItem.NodeObject.StorageType == ObjectStorageType.System;

            // FilterConditionApply is only ever set to true here, never cleared, so a node keeps
            // whatever value the mapper gave it when nothing matches.
            if (!string.IsNullOrEmpty(filterString))
            {
                // The name is tested regardless of whether ByName is set in filterOptions;
                // matching is case-insensitive, so a filter of "pump" marks a node named "Main
                // Pump".
                if (linkTreeNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    linkTreeNode.FilterConditionApply = true;
                }

                if (filterOptions.HasFlag(TreeFilterOptions.ByDescription))
                {
                    // The description is reduced to plain text before matching; objects that do
                    // not implement IAbleToHaveDescription yield null and are skipped.
                    var desription = (currentItem.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                    if (desription != null &&
                        desription.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        linkTreeNode.FilterConditionApply = true;
                    }
                }

                if (filterOptions.HasFlag(TreeFilterOptions.ByCode))
                {
                    // Only objects implementing ICodeableApiObject have a code to match; for
                    // others the code is null and no match is recorded.
                    var code = (currentItem.NodeObject as ICodeableApiObject)?.Code;
                    if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        linkTreeNode.FilterConditionApply = true;
                    }
                }
            }

            return linkTreeNode;
        }

        /// <summary>
        /// Per-node callback for the pagination helper: it skips a node whose applicability is
        /// Unknown when the user views applicable objects only, and otherwise maps and appends it.
        /// </summary>
        private void ProcessLinkScopesTreeNode(IEnumerator<ITreeNode> enumerator,
            List<ILinkScopeTreeNode> mappedNodes, string? filterString, TreeFilterOptions filterOptions,
            ref int endIndex)
        {
            var current = enumerator.Current;

            if (current.NodeObject is IApplicableApiObject applicableApiObject &&
                _viewApplicableOnly && applicableApiObject.Applicability == Applicability.Unknown)
            {
                return;
            }

            var currentLinkScope = MapLinkScopeTreeNode(current, filterString, filterOptions);
            mappedNodes.Add(currentLinkScope);
            // endIndex is advanced only for nodes actually added, so skipped nodes do not count
            // toward it.
            endIndex++;
        }

        /// <summary>
        /// Returns a one-item page holding only the root of the classification tree; children are
        /// fetched separately through GetLinkDefClassificationTreeNodeChildrenAsync.
        /// </summary>
        public async Task<IPaginatedList<ILinkScopeTreeNode>> GetLinkDefClassificationTreeAsync(
            LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.LinkEnds,
            string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.ByName | TreeFilterOptions.ByDescription |
                                              TreeFilterOptions.ByCode, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                var tree = _paginationHelperLinkDef.EnsureTree(filterString, filterOptions, options,
                    TreePaginationHelper<ILinkScopeTreeNode, LinkDefClassificationTreeOptions, ITreeNode>.GetTree(
                        GetLinkDefClassificationTree));

                // Page metadata is fixed at one page of one item, since the root is the single
                // entry.
                var result = new PaginatedList<ILinkScopeTreeNode> { Items = [] };
                result.PageNumber = 1;
                result.PageSize = 1;
                result.TotalPages = 1;
                result.TotalCount = 1;
                result.HasNextPage = false;
                result.HasPreviousPage = false;

                result.Items.Add(MapLinkScopeTreeNode(tree.RootNode, filterString));
                return result;
            }, cancellationToken);
        }

        /// <summary>
        /// Looks up one node of the classification tree by object id and type, always requesting
        /// the tree with an empty filter, all three filter options and LinkEnds.
        /// </summary>
        public async Task<ILinkScopeTreeNode> GetLinkDefClassificationTreeNodeAsync(int objectId,
            IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                var tree = _paginationHelperLinkDef.EnsureTree(string.Empty, TreeFilterOptions.ByName | TreeFilterOptions.ByDescription |
                    TreeFilterOptions.ByCode, LinkDefClassificationTreeOptions.LinkEnds, TreePaginationHelper<ILinkScopeTreeNode, LinkDefClassificationTreeOptions, ITreeNode>.GetTree(GetLinkDefClassificationTree));

                // Resolves the API object for the id and type pair so it can be matched against
                // node objects in the tree.
                var objectApiId = Session.Objects.Get(CreateApiIdentifier(objectId, typeId));
                var findNode = tree.FindNodeRecursive(objectApiId);
                ITreeNode? currentItem = null;
                if (findNode != null && findNode.Count > 0)
                {
                    // When the object appears more than once in the tree, the first match is used.
                    currentItem = findNode[0];
                }

                if (currentItem == null)
                {
                    throw DataNotFoundException.TreeItem();
                }

                // No filter string is passed, so FilterConditionApply is left as the mapper set
                // it.
                return MapLinkScopeTreeNode(currentItem, null);
            }, cancellationToken);
        }

        /// <summary>
        /// Returns one page of a classification node's children, with paging, filtering and
        /// applicability skipping done by the helper through ProcessLinkScopesTreeNode.
        /// </summary>
        public async Task<IPaginatedList<ILinkScopeTreeNode>> GetLinkDefClassificationTreeNodeChildrenAsync(
            IIdentifiableObject nodeObject, int pageNumber, int pageSize,
            LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.LinkEnds,
            string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.ByName | TreeFilterOptions.ByDescription |
                                              TreeFilterOptions.ByCode, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                _viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
                var result = _paginationHelperLinkDef.ProcessTree(Session, nodeObject,
                    pageNumber, pageSize, options, filterString, filterOptions,
                    TreePaginationHelper<ILinkScopeTreeNode, LinkDefClassificationTreeOptions, ITreeNode>.GetTree(
                        GetLinkDefClassificationTree),
                    TreePaginationHelper<ILinkScopeTreeNode, LinkDefClassificationTreeOptions, ITreeNode>.ProcessTreeNode(ProcessLinkScopesTreeNode));
                return result;
            }, cancellationToken);
        }

        /// <summary>
        /// Builds and stores the element's linkable-ends tree, then returns a one-item page holding
        /// either the root or, with shortPath, the deepest node reached through single-child nodes.
        /// </summary>
        public async Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEndsTreeAsync(int elementId,
            string filterString = "",
            LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.LinkEnds,
            TreeFilterOptions filterOptions = TreeFilterOptions.ByName | TreeFilterOptions.ByDescription |
                                              TreeFilterOptions.ByCode, bool? shortPath = false,
            CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                _linkableEndsTree = GetElementLinkableEndsTree(elementId, options, filterString);

                var result = new PaginatedList<ILinkScopeTreeNode> { Items = [] };
                result.PageNumber = 1;
                result.PageSize = 1;
                result.TotalPages = 1;
                result.TotalCount = 1;
                result.HasNextPage = false;
                result.HasPreviousPage = false;

                // Only an explicit false returns the root; a null shortPath takes the short-path
                // branch.
                if (shortPath == false)
                {
                    result.Items.Add(MapLinkScopeTreeNode(_linkableEndsTree.RootNode, filterString));
                    return result;
                }

                var item = _linkableEndsTree.RootNode;
                // Descends while a node has exactly one child; for example root, A, B, each with
                // one child, ending at a link end, stops on that end and then steps back to B. A
                // root with two children is returned unchanged.
                while (item is { Children.Count: 1 })
                {
                    item = item.Children.GetRange(0, 1).FirstOrDefault();
                }

                // A chain ending on a link definition end is shortened to its parent, so the
                // returned node is the one containing the end.
                if (item?.NodeObject is ILinkDefinitionEnd)
                {
                    item = item.Parent;
                }

                result.Items.Add(MapLinkScopeTreeNode(item, filterString));
                return result;
            }, cancellationToken);
        }

        /// <summary>
        /// Finds one node in the linkable-ends tree, rebuilding the tree with LinkEnds and no
        /// filter only when none is stored or it belongs to another element.
        /// </summary>
        public async Task<ILinkScopeTreeNode> GetElementLinkableEndsTreeNodeAsync(int objectId,
            IdentifiableObjectType typeId, int elementId, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                // Options are not compared here, so a stored tree for the same element is reused
                // whatever options it was built with.
                if (_linkableEndsTree == null || _elementId != elementId)
                {
                    _linkableEndsTree = GetElementLinkableEndsTree(elementId,
                        LinkDefClassificationTreeOptions.LinkEnds);
                }

                var objectApiId = Session.Objects.Get(CreateApiIdentifier(objectId, typeId));
                var findNode = _linkableEndsTree.FindNodeRecursive(objectApiId);
                ITreeNode? item = null;
                if (findNode != null && findNode.Count > 0)
                {
                    item = findNode[0];
                }

                if (item == null)
                {
                    throw DataNotFoundException.TreeItem();
                }

                return MapLinkScopeTreeNode(item, null);
            }, cancellationToken);
        }

        /// <summary>
        /// Returns one page of a linkable-ends node's children, rebuilding the tree when the
        /// element or options differ from those stored.
        /// </summary>
        public async Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEndsTreeNodeChildrenAsync(
            IIdentifiableObject nodeObject, int elementId, int pageNumber, int pageSize,
            string? filterString = "",
            LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.LinkEnds,
            TreeFilterOptions filterOptions = TreeFilterOptions.ByName | TreeFilterOptions.ByDescription |
                                              TreeFilterOptions.ByCode, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                _viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
                if (_linkableEndsTree == null || _elementId != elementId || _linkableEndsOptions != options)
                {
                    // A rebuilt tree is not filtered; filterString then only marks matching
                    // children during mapping.
                    _linkableEndsTree = GetElementLinkableEndsTree(elementId, options);
                }

                var objectApiId = Session.Objects.Get(nodeObject.ToApiIdentifier());
                var findNodesCollection = _linkableEndsTree.FindNodeRecursive(objectApiId);
                // Exactly one match is required; zero or several matches both throw
                // DataNotFoundException.TreeItem.
                if (findNodesCollection.Count != 1)
                {
                    throw DataNotFoundException.TreeItem();
                }

                var item = findNodesCollection[0];
                List<ILinkScopeTreeNode> linkScopeTreeNodes = [];
                var count = item.Children.Count;
                var hasNextPage = false;
                
                IReadOnlyList<ITreeNode> selectedChildren;
                // All children are returned when page number and size are both 0, or when page 1
                // holds every child; for example 5 children with page size 10 on page 1 returns
                // all 5.
                if (pageNumber == 0 && pageSize == 0 || pageNumber == 1 && count <= pageSize)
                {
                    selectedChildren = item.Children.ToList();
                }
                else
                {
                    // Page numbers are 1-based: page 3 with size 10 starts at index 20 and takes
                    // 10 children, and a next page exists when 30 is less than the child count.
                    var startIndex = (pageNumber - 1) * pageSize;
                    selectedChildren = item.Children.GetRange(startIndex, pageSize);

                    if (startIndex + pageSize < count)
                    {
                        hasNextPage = true;
                    }
                }
                
                // Each selected child is mapped with the caller's filter; matching children are
                // marked, not removed from the page.
                foreach (var child in selectedChildren)
                {
                    var currentItem = MapLinkScopeTreeNode(child, filterString, filterOptions);
                    linkScopeTreeNodes.Add(currentItem);
                }

                // The total count passed is the node's full child count, not the number of items
                // on this page.
                return new PaginatedList<ILinkScopeTreeNode>(linkScopeTreeNodes, count, pageNumber, pageSize,
                    hasNextPage);
            }, cancellationToken);
        }
    }
}
