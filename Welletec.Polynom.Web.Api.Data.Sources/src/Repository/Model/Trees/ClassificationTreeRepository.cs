/*
 * Exposes a classification tree from the Polynom API session as paged lists of mapped tree nodes.
 * Every public method builds or reuses an API tree through GetClassificationTree, which also
 * stores that tree and the options and filter that built it in instance fields.
 * GetClassificationNodeChildrenAsync rebuilds the tree only when those stored values differ from
 * its own arguments; the other lookups always rebuild and so replace the stored tree. MapNode
 * turns each API node into an IClassificationTreeNode and marks whether the filter text matches
 * its name, description or class id. GetClassificationReferenceAsync checks the root's direct
 * children and then hands off to GetClassificationNodeChildrenAsync.
 */
namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Welletec.Polynom.Api;
    using Welletec.Polynom.Web.Api.Core.Attributes;
    using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
    using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
    using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
    using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
    using Welletec.Polynom.Web.Api.Data.Models.Base;
    using Welletec.Polynom.Web.Api.Data.Models.TreeView;
    using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
    using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
    using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
    using Welletec.Polynom.Web.Exceptions;
    using Microsoft.Extensions.Logging;
    using ITreeNode = Welletec.Polynom.Api.ITreeNode;

    /// <summary>
    /// Классификационное дерево данных.
    /// </summary>
    [WithLogger]
    public class ClassificationTreeRepository : Repository<Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode>, IClassificationTreeRepository
    {
        /// <summary>
        /// Held only by GetClassificationReferenceAsync, around building the tree and reading its
        /// children.
        /// </summary>
        private readonly object _locker = new ();
        private bool _viewApplicableOnly = false;
        /// <summary>
        /// Last tree built by GetClassificationTree; GetClassificationNodeChildrenAsync reuses it
        /// while the three fields below still match its arguments.
        /// </summary>
        private IClassificationTree _classificationTree;
        private ClassificationTreeOptions _options;
        private string _filterString;
        private TreeFilterOptions _filterOptions;

        public ILogger<ClassificationTreeRepository> Logger { get; }

        private Core.Interfaces.IPolynomApiEventsHub PolynomApiEventsHub { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassificationTreeRepository"/> class.
        /// </summary>
        /// <param name="logger">Логгер.</param>
        /// <param name="session">Сессия API Полинома.</param>
        /// <param name="polynomApiEventsHub">Хаб событий.</param>
        public ClassificationTreeRepository(
            ILogger<ClassificationTreeRepository> logger,
            ISession session,
            Core.Interfaces.IPolynomApiEventsHub polynomApiEventsHub) : base(session)
        {
            this.Logger = logger;
            this.PolynomApiEventsHub = polynomApiEventsHub;
        }

        /// <summary>
        /// Получить дерево.
        /// </summary>
        /// <returns>Дерево API.</returns>
        private IClassificationTree GetClassificationTree(ClassificationTreeOptions options, string filterString = null, TreeFilterOptions filterOptions = TreeFilterOptions.ALL)
        {
            // A fresh API tree is created on every call, and the fields are updated before the
            // filter is applied, so they always describe the tree just built.
            var tree = this.Session.Objects.CreateClassificationTree(options);
            this._classificationTree = tree;
            this._options = options;
            this._filterString = filterString;
            this._filterOptions = filterOptions;

            // A null or empty filter string clears the filter instead of filtering by empty text.
            if (!string.IsNullOrEmpty(filterString))
            {
                tree.Filter(filterString, filterOptions);
            }
            else
            {
                tree.ClearFilter();
            }

            return tree;
        }

        /// <summary>
        /// Превращает api node в ITreeNode.
        /// </summary>
        /// <param name="node">Api узел.</param>
        /// <returns>Узел дерева.</returns>
        private IClassificationTreeNode MapNode(ITreeNode node, string filterString, TreeFilterOptions filterOptions = TreeFilterOptions.ALL)
        {
            if (node == null)
            {
                throw new ArgumentNullException(nameof(node));
            }

            // The mapper fills the base fields; the steps below add applicability, child data, the
            // icon and the filter match flag.
            var treeNode = ClassificationTreeNodeMapper.ToClassificationTreeNode(node);
            treeNode.Applicability = HaveApplicabilityMapper.GetApplicability(node.NodeObject);
            // Count, Leaf and HasObjects are set only for nodes with children; a childless node
            // keeps whatever the mapper gave it.
            if (node.Children.Count > 0)
            {
                // HasObjects is true when the node's group, document group or viewpoint group
                // holds at least one element, document or viewpoint; any other node object gives
                // false.
                treeNode.HasObjects = node.NodeObject switch
                {
                    IGroup g => g.Elements.Count > 0,
                    IDocumentGroup dG => dG.Documents.Count > 0,
                    IViewpointGroup vG => vG.Viewpoints.Count > 0,
                    _ => false,
                };
                treeNode.Count = node.Children.Count;
                treeNode.Leaf = false;
                treeNode.Applicability = HaveApplicabilityMapper.GetApplicability(node.NodeObject);
            }

            treeNode.IconCode = HaveIconMapper.GetIconCode(node);

            // Определяем применяется ли фильтр к объектам
            if (!string.IsNullOrEmpty(filterString))
            {
                // Фильтр по имени
                if (!string.IsNullOrEmpty(treeNode.Name) && treeNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    treeNode.FilterConditionApply = true;
                }

                if (filterOptions.HasFlag(TreeFilterOptions.DESCRIPTION))
                {
                    // Фильтр по описанию
                    if (node.NodeObject is IAbleToHaveDescription)
                    {
                        var description = (node.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                        if (description != null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                        {
                            treeNode.FilterConditionApply = true;
                        }
                    }
                }

                if (filterOptions.HasFlag(TreeFilterOptions.OBJECT_ID))
                {
                    // Фильтр по идентификатору классификации
                    if (node.NodeObject is IAbleToHaveClassId)
                    {
                        var classId = (node.NodeObject as IAbleToHaveClassId)?.ClassId;
                        if (classId != null && classId.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                        {
                            treeNode.FilterConditionApply = true;
                        }
                    }
                }
            }

            return treeNode;
        }

        /// <inheritdoc/>
        public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationTreeAsync(ClassificationTreeOptions options = ClassificationTreeOptions.AplicabilitySubgroups | ClassificationTreeOptions.AnalysisGroup | ClassificationTreeOptions.Labels, string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.ALL, CancellationToken cancellationToken = default)
        {
            // The whole tree is returned as a single-item page holding only the mapped root node,
            // with every page field set to 1.
            return await Task.Run(() =>
            {
                this._classificationTree = this.GetClassificationTree(options, filterString, filterOptions);
                var items = new PaginatedList<IClassificationTreeNode>
                {
                    Items = new List<IClassificationTreeNode>(),
                    PageNumber = 1,
                    PageSize = 1,
                    TotalPages = 1,
                    TotalCount = 1,
                    HasNextPage = false,
                    HasPreviousPage = false,
                };

                items.Items.Add(this.MapNode(this._classificationTree.RootNode, filterString, filterOptions));
                return items;
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationReferenceAsync(
            IIdentifiableObject referenceId,
            int pageNumber,
            int pageSize,
            ClassificationTreeOptions options = ClassificationTreeOptions.AplicabilitySubgroups | ClassificationTreeOptions.AnalysisGroup | ClassificationTreeOptions.Labels,
            string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.ALL,
            CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                lock (this._locker)
                {
                    // Building here stores options and filter in the fields, so the children call
                    // below finds them unchanged and reuses this tree.
                    this._classificationTree = this.GetClassificationTree(options, filterString, filterOptions);

                    // An empty page with all counters at zero is returned whenever the reference
                    // is not found among the root's children.
                    var items = new PaginatedList<IClassificationTreeNode>
                    {
                        Items = new List<IClassificationTreeNode>(),
                        PageNumber = 0,
                        PageSize = 0,
                        TotalPages = 0,
                        TotalCount = 0,
                        HasNextPage = false,
                        HasPreviousPage = false,
                    };

                    if (this._classificationTree.RootNode.Children == null || this._classificationTree.RootNode.Children?.Count == 0)
                    {
                        return items;
                    }

                    // Only direct children of the root that are ClassificationItem objects with
                    // the reference's ObjectId count; SingleOrDefault throws
                    // InvalidOperationException if more than one child matches.
                    if (this._classificationTree.RootNode.Children.SingleOrDefault(x => x.NodeObject.ObjectId == referenceId.ObjectId && x.NodeObject.ObjectType == ObjectType.ClassificationItem) == null)
                    {
                        return items;
                    }

                    // Waits on the children lookup inside the lock and returns its page for the
                    // reference node unchanged.
                    var children = this.GetClassificationNodeChildrenAsync(referenceId, pageNumber, pageSize, options, filterString, filterOptions, cancellationToken).Result;
                    return children;
                }
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task<IClassificationTreeNode> GetClassificationNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                ITreeNode node = null;

                // This lookup adds AddSubgroups to the usual options and applies no filter. The
                // tree it builds also replaces _classificationTree.
                ClassificationTreeOptions options = ClassificationTreeOptions.AddSubgroups | ClassificationTreeOptions.AplicabilitySubgroups | ClassificationTreeOptions.AnalysisGroup | ClassificationTreeOptions.Labels;

                // No filter string is passed, so the default null clears the filter on the new
                // tree.
                var tree = this.GetClassificationTree(options);

                // The identifier is resolved to a live API object through the session before it is
                // searched for in the tree.
                var createdNode = this.Session.Objects.Get(this.CreateApiIdentifier(nodeObject));
                IReadOnlyList<ITreeNode> foundNodes = tree.FindNodeRecursive(createdNode);

                if (foundNodes.Count > 0)
                {
                    // When the object appears in several places in the tree, the first match found
                    // is used.
                    node = foundNodes[0];
                }

                if (node == null)
                {
                    Console.WriteLine(nodeObject);
                    throw DataNotFoundException.TreeItem();
                }

                // Mapped with a null filter, so FilterConditionApply is never set on this result.
                return this.MapNode(node, null);
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, ClassificationTreeOptions options = ClassificationTreeOptions.AplicabilitySubgroups | ClassificationTreeOptions.AnalysisGroup | ClassificationTreeOptions.Labels, string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.ALL, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                // The stored tree is reused only when options, filter string and filter options
                // all equal the stored ones. A tree stored by the lookups that pass no filter has
                // a null filter string, which differs from the default "" here and so forces a
                // rebuild.
                if (this._classificationTree is null || options != this._options || filterString != this._filterString || filterOptions != this._filterOptions)
                {
                    this._classificationTree = this.GetClassificationTree(options, filterString, filterOptions);
                }

                var createdNode = this.Session.Objects.Get(nodeObject.ToApiIdentifier());
                IReadOnlyList<ITreeNode> foundNodes = this._classificationTree.FindNodeRecursive(createdNode);

                // Unlike GetClassificationNodeAsync, this requires exactly one match; an object
                // found at several places is reported as not found.
                if (foundNodes.Count != 1)
                {
                    throw DataNotFoundException.TreeItem();
                }

                ITreeNode node = foundNodes[0];

                var nodes = new List<IClassificationTreeNode>();
                IReadOnlyList<ITreeNode> children;

                var childrenCount = node.Children.Count;
                var hasNextPage = false;

                // All children are returned when both page number and page size are 0, or when
                // page 1 already holds every child. Example: page 1, size 50, 25 children gives
                // all 25 with hasNextPage false.
                if ((pageNumber == 0 && pageSize == 0) || (pageNumber == 1 && childrenCount <= pageSize))
                {
                    children = node.Children.ToList();
                }
                else
                {
                    // Zero-based index of the page's first child. Example: page 2, size 10, 25
                    // children gives s = 10, children 10 to 19, and since 20 < 25 hasNextPage is
                    // true.
                    var s = (pageNumber - 1) * pageSize;
                    children = node.Children.GetRange(s, pageSize);

                    if (s + pageSize < childrenCount)
                    {
                        hasNextPage = true;
                    }
                }

                foreach (var child in children)
                {
                    // Null children and children without a node object are skipped.
                    if (child != null && child.NodeObject != null)
                    {
                        if (child.NodeObject is IApplicableApiObject applicable)
                        {
                            // When _viewApplicableOnly is true, children whose applicability is
                            // Forbidden are left out of the page.
                            if (this._viewApplicableOnly && applicable != null && applicable.Applicability == Applicability.Forbidden)
                            {
                                continue;
                            }
                        }

                        IClassificationTreeNode polynomNode = this.MapNode(child, filterString, filterOptions);

                        nodes.Add(polynomNode);
                    }
                }

                // The total count is the node's full child count, so it still includes children
                // skipped above.
                return new PaginatedList<IClassificationTreeNode>(nodes, childrenCount, pageNumber, pageSize, hasNextPage);
            }, cancellationToken);
        }

        /// <inheritdoc/>
        [ProgressLogger(updateText: "Поиск узла")]
        public async Task<IClassificationTreeNode> FindNodeAsync(IIdentifiableObject parentObject, IIdentifiableObject originalObject, CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                // The parent is searched in a newly built, unfiltered tree with the default
                // options, and the first match is taken.
                ITreeNode node = this.GetClassificationTree(ClassificationTreeOptions.AplicabilitySubgroups | ClassificationTreeOptions.AnalysisGroup | ClassificationTreeOptions.Labels).FindNodeRecursive(this.Session.Objects.Get(this.CreateApiIdentifier(parentObject))).FirstOrDefault();
                if (node == null)
                {
                    throw DataNotFoundException.TreeItem();
                }

                var originalNode = this.Session.Objects.Get(this.CreateApiIdentifier(originalObject));
                if (originalNode == null)
                {
                    throw DataNotFoundException.TreeItem();
                }

                // First asks the parent's subtree for the original object itself; failing that,
                // takes the first direct child whose multi-catalogued node object has the original
                // object as its GroupPropertyOwner.
                var findedNode = node.FindNode(originalNode) ?? node.Children.FirstOrDefault(child => child.NodeObject is IMultiCatalogedItem && ((IMultiCatalogedItem)child.NodeObject).GroupPropertyOwner.Equals(originalNode));
                // When neither search finds a node, an empty ClassificationTreeNode is returned
                // instead of an exception.
                return findedNode != null ? this.MapNode(findedNode, null) : new ClassificationTreeNode();
            }, cancellationToken);
        }
    }
}
