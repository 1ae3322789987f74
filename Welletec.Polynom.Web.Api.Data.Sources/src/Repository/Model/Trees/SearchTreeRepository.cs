/*
 * Builds paged search-result trees for a session. Each public method runs the pagination helper on
 * a worker thread and hands it two callbacks from this class: GetSearchResultTree, which runs the
 * search and builds a classification tree from the matching scope, and
 * ProcessSearchResultTreeNode, which maps one API node and appends it to the page. The
 * whole-search method passes true as the helper's last argument, and the node-children and
 * compatibility methods pass false. The compatibility methods build their own search area and
 * condition instead of taking them from the caller.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Search;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Models.Links;
using Welletec.Polynom.Web.Api.Data.Models.Search;
using Welletec.Polynom.Web.Api.Data.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Reflection.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Requests.Search;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode;
using ApiTreeNode = Welletec.Polynom.Api.ITreeNode;
using ClassificationTreeOptions = Welletec.Polynom.Web.Api.Data.Interfaces.Enums.ClassificationTreeOptions;
using ApiClassificationTreeOptions = Welletec.Polynom.Api.ClassificationTreeOptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees
{
    /// <inheritdoc cref="ISearchTreeRepository" />  
    public class SearchTreeRepository : Repository<ITreeNode>, ISearchTreeRepository
    {
        /// <summary>
        /// Created once per repository in the constructor and shared by all four public methods;
        /// its type arguments tie the web tree node, the web options enum and the API tree node
        /// together.
        /// </summary>
        private readonly TreePaginationHelper<ITreeNode, ClassificationTreeOptions, ApiTreeNode> _paginationHelper;

        /// <inheritdoc />
        public ILogger<SearchTreeRepository> Logger { get; }

        /// <inheritdoc />
        public SearchTreeRepository(ILogger<SearchTreeRepository> logger, ISession session) : base(session)
        {
            Logger = logger;
            _paginationHelper = new TreePaginationHelper<ITreeNode, ClassificationTreeOptions, ApiTreeNode>();
        }

        /// <summary>
        /// Получить дерево результатов поиска
        /// </summary>
        /// <param name="requestSearchArea">Условия поиска по свойствам</param>
        /// <param name="requestCondition">Пользовательские условия поиска</param>
        /// <param name="values">Значения свойств для задания условия поиска по владельцу</param>
        private IScopeClassificationTree GetSearchResultTree(IIdentifiableObject? requestSearchArea,
            IComplexCondition requestCondition, IAblePropertyValuesRequest values)
        {
            // The null-coalescing throw binds only to the second branch, because ?: has lower
            // precedence than ??. So DataNotFoundException is raised only when a search area was
            // supplied and no scope was found for it; with no area the scope with id 1 is used.
            var ownerScope = requestSearchArea == null
                ? Session.Objects.Get<IPropertyOwnerScope>(1.CreateApiIdentifier(ObjectType.PropertyOwnerScope))
                : Session.Objects.Get<IPropertyOwnerScope>(requestSearchArea.ObjectId.CreateApiIdentifier(requestSearchArea.TypeId)) ?? throw DataNotFoundException.PropertyOwnerScope();

            // The last argument is passed as null; the search result is itself a property owner
            // scope and becomes the single root scope of the tree.
            var searchResult = SearchConditionsHelper.GetSearchResult(Session, ownerScope,
                requestCondition, values, null);

            List<IPropertyOwnerScope> scopes = new List<IPropertyOwnerScope>{ searchResult};
            // These four flags are fixed for every search tree, so neither the caller nor the
            // filter options change how the tree is built.
            ApiClassificationTreeOptions options = ApiClassificationTreeOptions.AllScopes
                                              | ApiClassificationTreeOptions.ModelObjects
                                              | ApiClassificationTreeOptions.CreateFolders
                                              | ApiClassificationTreeOptions.AddOnly;

            return Session.Objects.CreateScopeClassificationTree(scopes, options);
        }

        /// <summary>
        /// Produces a web node from an API node and marks whether it matches the filter. Name
        /// matching happens whenever a filter string is given. Description and code are checked
        /// only when their flags are set in filterOptions.
        /// </summary>
        private ITreeNode MapNode(ApiTreeNode treeNode, string filterString, TreeFilterOptions filterOptions = TreeFilterOptions.All)
        {
            var mappedNode = TreeNodeMapper.ToTreeNode(treeNode);

            // Count and Leaf are set only for nodes that have children; childless nodes keep
            // whatever TreeNodeMapper assigned.
            if (treeNode.Children.Count > 0)
            {
                mappedNode.Count = treeNode.Children.Count;
                mappedNode.Leaf = false;
            }

            mappedNode.IconCode = HaveIconMapper.GetIconCode(treeNode);

            // With no filter string, FilterConditionApply is never touched here, so every node
            // keeps the mapper's value.
            if (string.IsNullOrEmpty(filterString))
                return mappedNode;

            // Matching is a case-insensitive substring test. For example, a filter of "pump" marks
            // a node named "Water Pump". Later checks can only set the flag to true and never
            // clear it, so any single match is enough.
            if (!string.IsNullOrEmpty(mappedNode.Name) && mappedNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                mappedNode.FilterConditionApply = true;
            }

            if (filterOptions.HasFlag(TreeFilterOptions.Description))
            {
                // This yields null when the node object has no description capability, which skips
                // the check. The description is reduced to plain text first, so formatting does
                // not affect the match.
                var description = (treeNode.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                if (description != null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    mappedNode.FilterConditionApply = true;
                }
            }

            if (filterOptions.HasFlag(TreeFilterOptions.Code))
            {
                // Code matching uses the same case-insensitive substring rule, and it is skipped
                // when the object is not codeable or has no code.
                var code = (treeNode.NodeObject as ICodeableApiObject)?.Code;
                if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    mappedNode.FilterConditionApply = true;
                }
            }

            return mappedNode;
        }

        /// <summary>
        /// Выполнить обработку одной ноды для формирования ответа с пагинацией
        /// </summary>
        /// <param name="enumerator">Энумератор</param>
        /// <param name="mappedNodes">Список нод, для которых выполняется обработка</param>
        /// <param name="filterString">Поисковая строка</param>
        /// <param name="filterOptions">Критерии поиска</param>
        /// <param name="endIndex">Конечный индекс ответа с пагинацией</param>
        private void ProcessSearchResultTreeNode(IEnumerator<ApiTreeNode> enumerator, List<ITreeNode> mappedNodes, string filterString, TreeFilterOptions filterOptions, ref int endIndex)
        {
            // Reads Current without advancing, so the caller must already have moved the
            // enumerator onto a valid node.
            var currentNode = enumerator.Current;
            var mappedNode = MapNode(currentNode, filterString, filterOptions);
            mappedNodes.Add(mappedNode);
            // endIndex grows by one for each node appended, so it stays in step with the number of
            // nodes this callback has added.
            endIndex++;
        }

        /// <inheritdoc />
        public async Task<IPaginatedList<ITreeNode>> GetSearchResultAsync(IIdentifiableObject? requestSearchArea,
            IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values, int pageNumber, int pageSize, string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.All, CancellationToken cancellationToken = default)
        {
            // Task.Run moves the synchronous session and tree work off the calling thread. The
            // token only stops the work if cancellation comes before the task starts; after that
            // the helper runs to completion.
            var result = await Task.Run(() =>
            {
               // A null node object and a final argument of true ask the helper for the search
               // tree from its root. The request condition is converted to the API condition form
               // before the call.
               return _paginationHelper.ProcessRequestResultTree(Session, null,
                   requestSearchArea, requestCondition.ToComplexCondition(),
                   values, pageNumber, pageSize, filterString, filterOptions,
                   GetSearchResultTree, ProcessSearchResultTreeNode, true);
            }, cancellationToken);
            return result;
        }

        /// <inheritdoc />
        public async Task<IPaginatedList<ITreeNode>> GetSearchResultNodeChildrenAsync(IIdentifiableObject? nodeObject, IIdentifiableObject? requestSearchArea,
            IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values, int pageNumber, int pageSize, string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.All, CancellationToken cancellationToken = default)
        {
            var result = await Task.Run(() =>
            {
               // Same as the whole-tree search, but it passes the chosen node object and false so
               // the helper works from that node.
               return _paginationHelper.ProcessRequestResultTree(Session, nodeObject,
                   requestSearchArea, requestCondition.ToComplexCondition(),
                   values, pageNumber, pageSize, filterString, filterOptions,
                   GetSearchResultTree, ProcessSearchResultTreeNode, false);
            }, cancellationToken);
            return result;
        }

        /// <inheritdoc />
        public async Task<IPaginatedList<ITreeNode>> GetCompabilityElementsAsync(int elementId, int linkDefinitionEndId,
            int pageNumber, int pageSize, string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.All, CancellationToken cancellationToken = default)
        {
            // The compatibility search always runs inside the property owner scope with id 1,
            // whatever the caller's context.
            IdentifiableObject ownerScope = new IdentifiableObject() { ObjectId = 1, TypeId = IdentifiableObjectType.PropertyOwnerScope };
            // The condition holds exactly one enabled element condition: the classifier element
            // elementId, seen through the link definition end linkDefinitionEndId.
            ComplexCondition complexCondition = new ComplexCondition() { ElementConditions = new List<ICompatibilityConditionForElement>() { new CompatibilityConditionForElement()
                                                                                                                                               { Enabled = true,
                                                                                                                                                 Element = new NamedObject() { ObjectId = elementId, TypeId = IdentifiableObjectType.ClassifierElement },
                                                                                                                                                 LinkDefinitionEnd = new LinkDefinitionEnd() { ObjectId = linkDefinitionEndId, TypeId = IdentifiableObjectType.LinkDefinitionEnd }
                                                                                                                                               } } };
            var result = await Task.Run(() =>
            {
               // An empty property values request is passed, so only the compatibility condition
               // narrows the search.
               return _paginationHelper.ProcessRequestResultTree(Session, null,
                   ownerScope, complexCondition,
                   new AblePropertyValuesRequest(), pageNumber, pageSize,
                   filterString, filterOptions,
                   GetSearchResultTree, ProcessSearchResultTreeNode, false);
            }, cancellationToken);
            return result;
        }

        /// <inheritdoc />
        public async Task<IPaginatedList<ITreeNode>> GetCompabilityElementsNodeChildrenAsync(IIdentifiableObject? nodeObject,
            int elementId, int linkDefinitionEndId,
            int pageNumber, int pageSize, string filterString = "",
            TreeFilterOptions filterOptions = TreeFilterOptions.All, CancellationToken cancellationToken = default)
        {
            // The area and condition are rebuilt here exactly as in GetCompabilityElementsAsync; a
            // change to one method should be copied to the other.
            IdentifiableObject ownerScope = new IdentifiableObject() { ObjectId = 1, TypeId = IdentifiableObjectType.PropertyOwnerScope };
            ComplexCondition complexCondition = new ComplexCondition() { ElementConditions = new List<ICompatibilityConditionForElement>() { new CompatibilityConditionForElement()
                                                                                                                                                     { Enabled = true,
                                                                                                                                                       Element= new NamedObject() { ObjectId = elementId, TypeId = IdentifiableObjectType.ClassifierElement },
                                                                                                                                                       LinkDefinitionEnd = new LinkDefinitionEnd() { ObjectId = linkDefinitionEndId, TypeId = IdentifiableObjectType.LinkDefinitionEnd }
                                                                                                                                                     } } };
            var result = await Task.Run(() =>
            {
                // Unlike the root compatibility call, this passes the caller's nodeObject so the
                // helper works from that node of the same compatibility search tree.
                return _paginationHelper.ProcessRequestResultTree(Session, nodeObject,
                   ownerScope, complexCondition,
                   new AblePropertyValuesRequest(), pageNumber, pageSize,
                   filterString, filterOptions,
                   GetSearchResultTree, ProcessSearchResultTreeNode, false);
            }, cancellationToken);
            return result;
        }
    }
}
