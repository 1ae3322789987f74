/*
 * Builds an element's links tree from the session's object model and returns its nodes page by
 * page as client tree nodes. Each public method first builds or reuses the tree under a lock. The
 * tree is held in _apiTree, with the element id and options it was built for in _elementId and
 * _options; only GetElementLinksTree sets these. CreatePaginatedList cuts a page out of one node's
 * children and passes each child to MapElementLinksTreeNode. That method fills in icon, path,
 * link, multiplicity and link-instance data according to the kind of object the node holds.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Data.Icons;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Localization.Resources;
using Welletec.Polynom.Web.Exceptions;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using ILinkable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IElementFactoryTableRow = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow;
using LinkEndMultiplicity = Welletec.Polynom.Wrapper.FullMdm.Enums.LinkEndMultiplicity;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

/// <summary>
/// Data Service for element links tree
/// </summary>
public class ElementLinksTreeDataService : DataService<Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode>, IElementLinksTreeDataService
{
    /// <summary>
    /// Tree from the last build, reused by the child and single-node queries while it still matches
    /// the requested element.
    /// </summary>
    private IElementLinksTree _apiTree;

    /// <summary>
    /// Guards building and reading the shared tree, because the service keeps one tree across
    /// calls.
    /// </summary>
    private readonly object _locker = new();

    /// <summary>
    /// Element id and options the cached tree was built for, compared to decide whether the child
    /// and single-node queries must rebuild it.
    /// </summary>
    private int? _elementId;
    private ElementLinksTreeOptions? _options;

    public ILogger<ElementLinksTreeDataService> Logger { get; }

    /// <summary>
    /// Creates new instance of ElementLinksTreeDataService
    /// </summary>
    /// <param name="logger">Logger</param>
    public ElementLinksTreeDataService(ILogger<ElementLinksTreeDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    /// <summary>
    /// Records the element id and options before building, so later calls can tell whether the
    /// cached tree still matches. Throws DataNotFoundException when the session has no element with
    /// that id.
    /// </summary>
    private IElementLinksTree GetElementLinksTree(int elementId, ElementLinksTreeOptions options)
    {
        _elementId = elementId;
        _options = options;
        var apiElement = Session.Objects.Get<IElement>(elementId.CreateApiIdentifier(IdentifiableObjectType.Element));
        if (apiElement == null) throw DataNotFoundException.Element();
        // The cast between the two enums goes by numeric value, so their members must keep
        // matching values.
        return apiElement.CreateLinksTree((Welletec.Polynom.Wrapper.FullMdm.Enums.ElementLinksTreeOptions)options);
    }

    private IPaginatedList<ILinkTreeNode> CreatePaginatedList(ITreeNode apiTreeNode, int pageNumber, int pageSize, string filterString = null, int elementId = 0, int linkDefinitionEndId = 0)
    {
        var items = new List<ILinkTreeNode>();
        IReadOnlyList<ITreeNode> apiChildren;
        var totalCount = apiTreeNode.Children.Count;
        var hasNextPage = false;

        // && binds tighter than ||, so every child is returned when page 0 is asked with size 0,
        // or when page 1 already holds all of them. Example: 8 children with page 1 of size 10
        // returns all 8.
        if (pageNumber == 0 && pageSize == 0 || pageNumber == 1 && totalCount <= pageSize)
        {
            apiChildren = apiTreeNode.Children.ToList();
        }
        else
        {
            // Example: 25 children, page 2, size 10 gives skip 10 and items 10 to 19, and 10 + 10
            // < 25 sets hasNextPage. Page 3 gives items 20 to 24 and no next page. Page 0 with a
            // nonzero size gives a negative skip, which is clamped to 0 so that the first page is
            // returned.
            var skip = (pageNumber - 1) * pageSize;
            // GetRange stops at the last child, so a page reaching past it is cut short there.
            apiChildren = apiTreeNode.Children.GetRange(skip >= 0 ? skip : 0, pageSize);
            if (skip + pageSize < totalCount)
            {
                hasNextPage = true;
            }
        }

        foreach (var apiChild in apiChildren)
        {
            var dataServiceTreeNode = MapElementLinksTreeNode(apiChild, filterString, elementId, linkDefinitionEndId);
            items.Add(dataServiceTreeNode);
        }

        var result = new PaginatedList<ILinkTreeNode>(items, totalCount, pageNumber, pageSize, hasNextPage);
        // Sorting happens after slicing, so only the items inside a page are ordered by name,
        // while which children land on which page follows the tree's own order. An ordinal
        // comparison puts uppercase before lowercase.
        result.Items.Sort((x, y) => string.Compare(x.Name, y.Name, StringComparison.Ordinal));
        return result;
    }

    /// <summary>
    /// The elementId and linkDefinitionEndId arguments are used only for ILinkable nodes, where
    /// they locate the link whose instance is reported.
    /// </summary>
    private ILinkTreeNode MapElementLinksTreeNode(ITreeNode apiCurrentItem, string filterString = null, int elementId = 0, int linkDefinitionEndId = 0)
    {
        var dataServiceTreeNode = apiCurrentItem.ToLinkTreeNode();
        dataServiceTreeNode.Applicability = HaveApplicabilityMapper.GetApplicability(apiCurrentItem.NodeObject);
        dataServiceTreeNode.AccessRight = AccessRightsMapper.GetAccessRight(apiCurrentItem.NodeObject);

        // Leaf nodes keep the defaults from ToLinkTreeNode. Parents get their direct child count
        // and the number of element leaves below them.
        if (apiCurrentItem.Children.Count > 0)
        {
            dataServiceTreeNode.Count = apiCurrentItem.Children.Count;
            dataServiceTreeNode.Leaf = false;
            dataServiceTreeNode.TotalElementsCount = GetTotalElementsCount(apiCurrentItem);
        }

        if (apiCurrentItem.NodeObject is ILinkable apiLinkable)
        {
            dataServiceTreeNode.IconCode = HaveIconMapper.GetIconCode(apiLinkable);
            dataServiceTreeNode.Path = GetPath(apiLinkable);

            // Resolves the element and link end the page was requested for, takes the element's
            // link for that end, and then the instance joining this linkable to it. The node then
            // carries the id of that link instance.
            var apiElement = Session.Objects.Get<IElement>(elementId.CreateApiIdentifier(IdentifiableObjectType.Element));
            if (apiElement == null) throw DataNotFoundException.Element();
            var apiLinkDefinitionEnd = Session.Objects.Get<ILinkDefinitionEnd>(linkDefinitionEndId.CreateApiIdentifier(IdentifiableObjectType.LinkDefinitionEnd));
            if (apiLinkDefinitionEnd == null) throw DataNotFoundException.LinkDefinitionEnd();
            var apiLink = apiElement.GetLink(apiLinkDefinitionEnd);
            var apiLinkInstance = apiLinkable.GetLinkInstance(apiLink);

            dataServiceTreeNode.LinkInstance = new IdentifiableObject
            {
                ObjectId = apiLinkInstance.ObjectId,
                TypeId = IdentifiableObjectType.LinkInstance
            };

            if (apiCurrentItem.NodeObject is IElementFactoryTableRow row)
            {
                // A factory table row shows the name of its table, formatted through the UI
                // string, instead of its own name.
                dataServiceTreeNode.Name = string.Format(UiStrings.ItemConstructorTableRow, row.ElementFactoryTable.Name);
            }
        }
        else if (apiCurrentItem.NodeObject is ILinkDefinitionEnd apiLinkDefinitionEnd)
        {
            dataServiceTreeNode.IconCode = (int)GetIconForLink(apiLinkDefinitionEnd);
            // Uses the opposite end's multiplicity and maps it by enum member name. Enum.Parse
            // throws if the client enum has no member of that name.
            dataServiceTreeNode.Multiplicity = Enum.Parse<Welletec.Polynom.Web.Api.Client.Enums.LinkEndMultiplicity>(apiLinkDefinitionEnd.OtherEnd.Multiplicity.ToString());
            dataServiceTreeNode.Link = new Link
            {
                LinkDefinitionEnd = new LinkDefinitionEnd()
                {
                    ObjectId = apiLinkDefinitionEnd.ObjectId,
                    TypeId = IdentifiableObjectType.LinkDefinitionEnd
                }
            };
        }
        else if (apiCurrentItem.NodeObject is Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILink apiLink)
        {
            dataServiceTreeNode.Link = apiLink.ToLink();
            dataServiceTreeNode.IconCode = (int)GetIconForLink(apiLink.LinkDefinitionEnd);
            // A link node is named after its definition end's full name.
            dataServiceTreeNode.Name = apiLink.LinkDefinitionEnd.FullName;
        }
        else
        {
            dataServiceTreeNode.IconCode = HaveIconMapper.GetIconCode(apiCurrentItem.NodeObject);
        }


        // Runs after every branch has set the name, so the match sees the final name, such as a
        // row's table-based name. The match is a case-insensitive substring test.
        if (!string.IsNullOrEmpty(filterString) && dataServiceTreeNode.Name != null &&
            dataServiceTreeNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
        {
            dataServiceTreeNode.FilterConditionApply = true;
        }

        return dataServiceTreeNode;
    }

    /// <inheritdoc />
    public async Task<IPaginatedList<ILinkTreeNode>> GetElementLinksTreeAsync(int elementId, string filterString, int pageNumber, int pageSize,
        ElementLinksTreeOptions options = ElementLinksTreeOptions.None,
        TreeFilterOptions filterOptions = TreeFilterOptions.BySubstring | TreeFilterOptions.ByRegex | TreeFilterOptions.IncludeParent,
        CancellationToken cancellationToken = default)
    {
        // The method runs synchronously. The await only satisfies the async signature.
        await Task.CompletedTask;

        lock (_locker)
        {
            // The tree is rebuilt on every root request, which also refreshes the cache used by
            // the child and single-node queries.
            _apiTree = GetElementLinksTree(elementId, options);

            if (!string.IsNullOrEmpty(filterString))
            {
                // Filtering happens on the tree before paging, so the page counts reflect the
                // filtered children.
                _apiTree.Filter(filterString, (Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions)filterOptions);
            }

            return CreatePaginatedList(_apiTree.RootNode, pageNumber, pageSize, filterString);
        }
    }

    /// <inheritdoc />
    public async Task<IPaginatedList<ILinkTreeNode>> GetElementLinksTreeNodeChildrenAsync(int elementId, int linkDefinitionEndId,
        string filterString, IIdentifiableObject nodeObject, int pageNumber, int pageSize, 
        ElementLinksTreeOptions options = ElementLinksTreeOptions.None,
        TreeFilterOptions filterOptions = TreeFilterOptions.BySubstring | TreeFilterOptions.ByRegex | TreeFilterOptions.IncludeParent,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        lock (_locker)
        {
            var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());
            // Rebuilds when no tree exists or when it was built for another element or other
            // options.
            if (_apiTree == null || _elementId != elementId || _options != options)
            {
                _apiTree = GetElementLinksTree(elementId, options);
            }

            ITreeNode apiResult = null;
            if (options == ElementLinksTreeOptions.IncludeElementLinksValues)//все связки элемента
            {
                var apiNodes = _apiTree.FindNodeRecursive(apiObject);//Найдем на дереве объект (значение связки)                
                // If the object is not found in the tree, the root's children are returned
                // instead.
                apiResult = apiNodes.Count == 0 ? _apiTree.RootNode : apiNodes[0];
            }
            else
            {
                var apiNodes = _apiTree.FindNodeRecursive(Session.Objects.Get<ILinkDefinitionEnd>(linkDefinitionEndId.CreateApiIdentifier(IdentifiableObjectType.LinkDefinitionEnd)));//Найдем на дереве определение связки
                if (apiNodes.Count != 1) throw DataNotFoundException.TreeItem();//потомки ровно 1у определения связки
                var apiValueNodes = apiNodes[0].FindNodeRecursive(apiObject);//внутри него объект (значение связки)
                if (apiValueNodes.Count != 1) throw DataNotFoundException.TreeItem();//ровно одно значение связки под определением связки
                apiResult = apiValueNodes[0];
            }
            return CreatePaginatedList(apiResult, pageNumber, pageSize, filterString, elementId, linkDefinitionEndId);
        }
    }

    /// <inheritdoc />
    public async Task<ILinkTreeNode> GetElementLinksTreeNodeAsync(int objectId, IdentifiableObjectType typeId, int elementId,
        int linkDefinitionEndId, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Only the element id is compared here, so a tree built with other options is reused as
        // is.
        if (_apiTree == null || _elementId != elementId)
        {
            lock (_locker)
            {
                _apiTree = GetElementLinksTree(elementId, ElementLinksTreeOptions.None);
            }
        }

        var apiObject = Session.Objects.Get(objectId.CreateApiIdentifier(typeId));

        // When the object appears at several places in the tree, the first match is mapped.
        var apiNode = _apiTree.FindNodeRecursive(apiObject)?.FirstOrDefault();
        if (apiNode == null) throw DataNotFoundException.TreeItem();

        return MapElementLinksTreeNode(apiNode, elementId: elementId, linkDefinitionEndId: linkDefinitionEndId);
    }

    /// <summary>
    /// Counts only leaves holding an element or a factory table row. Inner nodes are descended into
    /// but never counted themselves. Example: a child holding two element leaves, plus a leaf
    /// sibling holding a link definition end, gives 2.
    /// </summary>
    private static int GetTotalElementsCount(ITreeNode apiParentNode)
    {
        var count = 0;

        foreach (var treeNode in apiParentNode.Children)
        {
            if (treeNode.Children.Count == 0)
            {
                count += treeNode.NodeObject is IElement or IElementFactoryTableRow ? 1 : 0;
            }
            else
            {
                count += GetTotalElementsCount(treeNode);
            }
        }

        return count;
    }

    /// <summary>
    /// One and ZeroToOne count as the single side of a link.
    /// </summary>
    private static bool MultiplicityIsOne(ILinkDefinitionEnd apiLinkDefinitionEnd)
    {
        return apiLinkDefinitionEnd.Multiplicity is LinkEndMultiplicity.One or LinkEndMultiplicity.ZeroToOne;
    }

    /// <summary>
    /// Example: this end ZeroToOne and the other end neither One nor ZeroToOne gives ManyToOne. A
    /// None multiplicity on either end takes precedence and marks the link invalid.
    /// </summary>
    private static IconCodes GetIconForLink(ILinkDefinitionEnd apiThisEnd)
    {
        var apiOtherEnd = apiThisEnd.OtherEnd;
        if (apiThisEnd.Multiplicity is LinkEndMultiplicity.None || apiOtherEnd.Multiplicity is LinkEndMultiplicity.None)
        {
            return IconCodes.LinkInvalid;
        }

        if (MultiplicityIsOne(apiThisEnd))
        {
            return MultiplicityIsOne(apiOtherEnd) ? IconCodes.OneToOne : IconCodes.ManyToOne;
        }

        return MultiplicityIsOne(apiOtherEnd) ? IconCodes.OneToMany : IconCodes.ManyToMany;
    }

    /// <summary>
    /// Walks the owner group's path and keeps only the entries that can carry a name. Other entries
    /// are skipped, so the path can be shorter than the group chain.
    /// </summary>
    private static List<INamedObject> GetPath(ILinkable apiElement)
    {
        var path = new List<INamedObject>();

        foreach (IApiObject groupMembership in apiElement.OwnerGroup.GetPath())
        {
            if (groupMembership is IAbleToHaveName nameable)
                path.Add(nameable.ToNamedObject());
        }

        return path;
    }
}
