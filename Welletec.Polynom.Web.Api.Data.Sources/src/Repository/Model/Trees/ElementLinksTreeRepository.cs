/*
 * Builds an element's links tree from the session's object model and serves it as pages of mapped
 * ILinkTreeNode items. The full-tree call always rebuilds and optionally filters the tree, then
 * pages the root's children. The children call reuses the cached tree when the element id and
 * options match, locates the requested node and pages its children. The single-node call maps one
 * found node. The cached tree and the element id and options it was built for are shared state,
 * guarded by _locker where each method takes it.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Api.Data.Models.Links;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Icons;
using ITreeNode = Welletec.Polynom.Api.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees
{
    ///<inheritdoc/>
    public class ElementLinksTreeRepository : Repository<Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode>, IElementLinksTreeRepository
    {
        /// <summary>
        /// Serializes tree building and the paging that reads the cached tree, since all three
        /// public methods run on thread-pool threads.
        /// </summary>
        private readonly object _locker = new();
        /// <summary>
        /// Last built tree, reused by the children and single-node calls while _elementId (and
        /// _options for children) still match.
        /// </summary>
        private IElementLinksTree _tree;
        private int? _elementId;
        /// <summary>
        /// Both are null until the first build, so the first cache comparison always forces a
        /// rebuild.
        /// </summary>
        private ElementLinksTreeOptions? _options;

        ///<inheritdoc/>
        public ILogger<ElementLinksTreeRepository> Logger { get; }

        ///<inheritdoc/>
        public ElementLinksTreeRepository(ILogger<ElementLinksTreeRepository> logger, ISession session) : base(session)
        {
            Logger = logger;
        }

        /// <summary>
        /// Records the id and options before fetching, then builds the tree from the element
        /// itself; throws DataNotFoundException when the session has no such element.
        /// </summary>
        private IElementLinksTree GetElementLinksTree(int elementId, ElementLinksTreeOptions options)
        {
            _elementId = elementId;
            _options = options;
            var element = Session.Objects.Get<IElement>(CreateApiIdentifier(elementId));
            if (element == null) throw DataNotFoundException.Element();
            return element.CreateLinksTree(options);
        }

        /// <summary>
        /// Pages treeNode's direct children and maps each one. totalItemsCount is the count of all
        /// children, not of the returned page.
        /// </summary>
        private IPaginatedList<ILinkTreeNode> CreatePaginatedList(ITreeNode treeNode, int pageNumber, int pageSize, string filterString = null, int elementId = 0, int linkDefinitionEndId = 0)
        {
            var list = new List<ILinkTreeNode>();
            var totalItemsCount = treeNode.Children.Count;
            var hasNextPage = false;
            IReadOnlyList<ITreeNode> childrenList;
            // && binds tighter than ||, so all children are returned either when both page values
            // are 0 or when page 1 already holds every child; in both cases hasNextPage stays
            // false.
            if (pageNumber == 0 && pageSize == 0 || pageNumber == 1 && totalItemsCount <= pageSize)
                childrenList = treeNode.Children.ToList();
            else
            {
                // Example: pageNumber 2, pageSize 10, 25 children gives top 10, the range 10..19,
                // and 20 < 25 sets hasNextPage. A negative top is clamped to 0.
                var top = (pageNumber - 1) * pageSize;
                childrenList = treeNode.Children.GetRange(top >= 0 ? top : 0, pageSize);
                if (top + pageSize < totalItemsCount) hasNextPage = true;
            }
            foreach (var child in childrenList)
            {
                var item = MapElementLinksTreeNode(child, filterString, elementId, linkDefinitionEndId);
                list.Add(item);
            }

            return new PaginatedList<ILinkTreeNode>(list, totalItemsCount, pageNumber, pageSize, hasNextPage);
        }

        /// <summary>
        /// Converts one API tree node and fills type-specific fields. The id arguments are only
        /// used for element nodes, to find their link instance.
        /// </summary>
        private ILinkTreeNode MapElementLinksTreeNode(ITreeNode currentItem, string filterString = null, int elementId = 0, int linkDefinitionEndId = 0)
        {
            var node = LinkTreeNodeMapper.ToLinkTreeNode(currentItem);
            node.Applicability = HaveApplicabilityMapper.GetApplicability(currentItem.NodeObject);
            // Childless nodes keep whatever Count and Leaf the mapper set; only parents get counts
            // and Leaf = false.
            if (currentItem.Children.Count > 0)
            {
                node.Count = currentItem.Children.Count;
                node.Leaf = false;
                node.TotalElementsCount = GetTotalElementsCount(currentItem);
            }

            if (currentItem.NodeObject is IElement element)
            {
                node.IconCode = HaveIconMapper.GetIconCode(element);
                node.Path = GetPath(element);

                // Finds the owner's link for the given definition end, then the link instance
                // between that link and this element. Throws when the owner or the end cannot be
                // found.
                var ownerElement = Session.Objects.Get<IElement>(CreateApiIdentifier(elementId));
                if (ownerElement == null) throw DataNotFoundException.Element();
                var linkDefinitionEnd = Session.Objects.Get<ILinkDefinitionEnd>(CreateApiIdentifier(linkDefinitionEndId, IdentifiableObjectType.LinkDefinitionEnd));
                if (linkDefinitionEnd == null) throw DataNotFoundException.LinkDefinitionEnd();
                var sourceElementLink = ownerElement.GetLink(linkDefinitionEnd);
                var targetElementLink = element.GetLinkInstance(sourceElementLink);
                node.LinkInstance = new IdentifiableObject() { ObjectId = targetElementLink.ObjectId, TypeId = IdentifiableObjectType.ElementLinkInstance };
            }
            else if (currentItem.NodeObject is ILinkDefinitionEnd linkDefinitionEnd)
            {
                node.IconCode = (int)GetIconForLink(linkDefinitionEnd);
                // The multiplicity shown is that of the opposite end, the side this node's
                // children lie on.
                node.Multiplicity = linkDefinitionEnd.OtherEnd.Multiplicity;
                node.Link = new Link() { LinkDefinitionEnd = new LinkDefinitionEnd() { ObjectId = linkDefinitionEnd.ObjectId, TypeId = IdentifiableObjectType.LinkDefinitionEnd } };
            }
            else if (currentItem.NodeObject is ILink link)
            {
                node.Link = LinkMapper.ToLink(link);
                node.IconCode = (int)GetIconForLink(link.LinkDefinitionEnd);
                // The name is replaced before the filter check below, so a link node matches on
                // its definition end's full name.
                node.Name = link.LinkDefinitionEnd.FullName;
            }
            else
            {
                node.IconCode = HaveIconMapper.GetIconCode(currentItem.NodeObject);
            }

            // Only marks matching nodes for display (case-insensitive substring of Name); it
            // removes nothing.
            if (!string.IsNullOrEmpty(filterString) && node.Name != null && node.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                node.FilterConditionApply = true;
            }

            return node;
        }

        ///<inheritdoc/>
        public async Task<IPaginatedList<ILinkTreeNode>> GetElementLinksTreeAsync(int elementId, string filterString, int pageNumber, int pageSize, ElementLinksTreeOptions options = ElementLinksTreeOptions.OneLevel, TreeFilterOptions filterOptions = TreeFilterOptions.ByName | TreeFilterOptions.ByProperty | TreeFilterOptions.ByCaption, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                lock (_locker)
                {
                    // Always rebuilds, so a previously filtered tree is discarded before the new
                    // filter is applied.
                    _tree = GetElementLinksTree(elementId, options);

                    if (!string.IsNullOrEmpty(filterString))
                    {
                        _tree.Filter(filterString, filterOptions);
                    }

                    return CreatePaginatedList(_tree.RootNode, pageNumber, pageSize, filterString);
                }
            }, cancellationToken);
        }

        public async Task<IPaginatedList<ILinkTreeNode>> GetElementLinksTreeNodeChildrenAsync(int elementId, int linkDefinitionEndId, string filterString, IIdentifiableObject nodeObject, int pageNumber, int pageSize, ElementLinksTreeOptions options = ElementLinksTreeOptions.OneLevel, TreeFilterOptions filterOptions = TreeFilterOptions.ByName | TreeFilterOptions.ByProperty | TreeFilterOptions.ByCaption, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                lock (_locker)
                {
                    // Resolved before the cache check so the same object is searched for in either
                    // the cached or the rebuilt tree.
                    var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());
                    // The filter string is not applied here; a cached tree keeps whatever filter
                    // the last full-tree call applied, and filterString only sets
                    // FilterConditionApply.
                    if (_tree == null || _elementId != elementId || _options != options)
                    {
                        _tree = GetElementLinksTree(elementId, options);
                    }

                    ITreeNode nodeApiObject;
                    if(options == ElementLinksTreeOptions.MultiLevel)
                    {
                        var nodes = _tree.FindNodeRecursive(apiObject);
                        // An unknown object falls back to the root, so its top-level children are
                        // returned instead of an error.
                        nodeApiObject = nodes.Count == 0 ? _tree.RootNode : nodes[0];
                    }
                    else
                    {
                        // The object is searched only under the node of the given link definition
                        // end; zero or several ends, or zero or several matches below it, raise
                        // TreeItem not found.
                        var nodes = _tree.FindNodeRecursive(Session.Objects.Get<ILinkDefinitionEnd>(CreateApiIdentifier(linkDefinitionEndId, IdentifiableObjectType.LinkDefinitionEnd)));
                        if (nodes.Count != 1) throw DataNotFoundException.TreeItem();
                        var innerNodes = nodes[0].FindNodeRecursive(apiObject);
                        if (innerNodes.Count != 1) throw DataNotFoundException.TreeItem();
                        nodeApiObject = innerNodes[0];
                    }
                    return CreatePaginatedList(nodeApiObject, pageNumber, pageSize, filterString, elementId, linkDefinitionEndId);
                }
            }, cancellationToken);
        }

        ///<inheritdoc/>
        public async Task<ILinkTreeNode> GetElementLinksTreeNodeAsync(int objectId, IdentifiableObjectType typeId, int elementId, int linkDefinitionEndId, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                // Only the element id is compared, and a rebuild always uses OneLevel, so a cached
                // MultiLevel tree for the same element is reused.
                if(_tree == null || _elementId != elementId)
                {
                    lock (_locker)
                    {
                        _tree = GetElementLinksTree(elementId, ElementLinksTreeOptions.OneLevel);
                    }
                }

                var apiObject = Session.Objects.Get(CreateApiIdentifier(objectId, typeId));
                var searchNodeResult = _tree.FindNodeRecursive(apiObject);
                ITreeNode node = null;
                // The first match is taken when the object appears more than once in the tree.
                if (searchNodeResult != null && searchNodeResult.Count > 0) node = searchNodeResult[0];
                if(node == null) throw DataNotFoundException.TreeItem();

                // An element node's link instance is looked up through the element and link
                // definition end the caller names.
                return MapElementLinksTreeNode(node, elementId: elementId, linkDefinitionEndId: linkDefinitionEndId);
            }, cancellationToken);
        }

        /// <summary>
        /// Counts leaf nodes that hold an element. A node with children is never counted itself;
        /// its subtree is counted instead, and a childless non-element adds 0 through the empty
        /// recursion.
        /// </summary>
        private static int GetTotalElementsCount(ITreeNode parentNode)
        {
            int totalElementsCount = 0;
            foreach (var child in parentNode.Children) 
            { 
                // Example: a link-end child with two element leaves plus an element with one
                // element leaf gives 2 + 1 = 3.
                if (child.Children.Count == 0 && child.NodeObject is IElement) totalElementsCount++;
                else totalElementsCount += GetTotalElementsCount(child);
            }

            return totalElementsCount;
        }

        /// <summary>
        /// Treats ZeroToOne and One as "one"; every other multiplicity counts as "many".
        /// </summary>
        private static bool MultiplicityIsOne(ILinkDefinitionEnd linkDefinitionEnd)
        {
            return linkDefinitionEnd.Multiplicity switch
            {
                LinkEndMultiplicity.ZeroToOne or LinkEndMultiplicity.One => true,
                _ => false,
            };
        }

        private static IconCodes GetIconForLink(ILinkDefinitionEnd thisEnd)
        {
            var otherEnd = thisEnd.OtherEnd;
            // Unbounded on either end wins over every other rule. Example: this One, other
            // Unbounded gives Default; this ZeroToOne, other One gives LinkOneToOne.
            if (thisEnd.Multiplicity == LinkEndMultiplicity.Unbounded || otherEnd.Multiplicity == LinkEndMultiplicity.Unbounded) return IconCodes.Default;
            if (MultiplicityIsOne(thisEnd))
                return MultiplicityIsOne(otherEnd) ? IconCodes.LinkOneToOne : IconCodes.LinkOneToMany;
            return MultiplicityIsOne(otherEnd) ? IconCodes.LinkManyToOne : IconCodes.LinkManyToMany;
        }

        /// <summary>
        /// Builds the element's breadcrumb from its owner group's path, in the order that path
        /// returns.
        /// </summary>
        private static List<INamedObject> GetPath(IElement element)
        {
            List<INamedObject> path = new();
            var elementPath = element.OwnerGroup.GetPath();
            foreach (var pathItem in elementPath)
            {
                // Path items that cannot carry a name are dropped rather than shown unnamed.
                if (pathItem is not IAbleToHaveName pathItemWithName) continue;
                path.Add(pathItemWithName.ToNamedObject());

            }

            return path;
        }
    }
}
