/*
 * Builds classification trees over search results and pages through their nodes. One pair of
 * public methods serves a caller-supplied search, and another pair serves a compatibility search
 * assembled from an element id and a link definition end id. Every public method first runs a
 * private builder, and then reads the tree field that builder left behind. The builder resolves
 * the search area and serializes the condition and values to JSON as change keys. It reruns the
 * search only when a key or the area differs, rebuilds the tree when it is missing or the options
 * changed, and otherwise only re-applies or clears the text filter. Both trees share the cached
 * search result, its keys, the options and the filter settings, but each tree field is cleared
 * only by its own builder.
 */
using System.Text.Json;

using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;

using Microsoft.Extensions.Logging;

using ApiIdentifiableObject = Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base.IdentifiableObject;
using ApiNamedObject = Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base.NamedObject;
using IApiNamedObject = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base.INamedObject;
using IApiIdentifiableObject = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base.IIdentifiableObject;
using IdentifiableObjectType = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using CompatibilityConditionForElement = Welletec.Polynom.Web.Api.Client.Models.CompatibilityConditionForElement;
using ComplexCondition = Welletec.Polynom.Web.Api.Client.Models.ComplexCondition;
using LinkDefinitionEnd = Welletec.Polynom.Web.Api.Client.Models.LinkDefinitionEnd;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Api.Data.Reflection.Requests.Search;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using IComplexCondition = Welletec.Polynom.Web.Api.Client.Interfaces.IComplexCondition;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using ICompatibilityConditionForElement = Welletec.Polynom.Web.Api.Client.Interfaces.ICompatibilityConditionForElement;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees
{
	/// <summary>
	/// Классификацонные деревья результатов поиска.
	/// </summary>
	public class SearchTreeDataService :
		DataService<IApplicableTreeNode>,
		ISearchTreeDataService
	{
		/// <summary>
		/// Tree built over _apiSearchResult by GetSearchResultTree. It is null until the first
		/// build, and set back to null whenever that method recomputes the search result.
		/// </summary>
		private IScopeClassificationTree? _apiSearchTree = default;

		/// <summary>
		/// Tree built over _apiSearchResult by GetCompabilityTree. It is set back to null only when
		/// that method recomputes the search result.
		/// </summary>
		private IScopeClassificationTree? _apiCompabilityTree = default;

		/// <summary>
		/// Options the last tree was built with. Both builders write this field, so building one
		/// tree changes what the other builder compares against.
		/// </summary>
		private ClassificationTreeOptions _options = default;

		/// <summary>
		/// Filter text last applied to a tree. Comparing it lets a repeated request with the same
		/// filter skip re-filtering.
		/// </summary>
		private string _filterString = string.Empty;

		private TreeFilterOptions _filterOptions = default;

		/// <summary>
		/// Compact JSON of the last search condition, used as a by-value key so a new but equal
		/// condition object does not rerun the search.
		/// </summary>
		private string? _requestConditionJson;

		/// <summary>
		/// Compact JSON of the last attribute values, used as a by-value key together with the
		/// condition key.
		/// </summary>
		private string? _valuesJson;

		/// <summary>
		/// Scope the cached search ran in. The builders compare it with != on the interface type,
		/// which compares references.
		/// </summary>
		private IPropertyOwnerScope? _apiSearchArea;

		/// <summary>
		/// Result scope of the last search. While it is null, the next builder call always runs the
		/// search.
		/// </summary>
		private IPropertyOwnerScope? _apiSearchResult;

		/// <summary>
		/// Логгер.
		/// </summary>
		public ILogger<SearchTreeDataService> Logger { get; }

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="logger">Логгер.</param>
		/// <param name="session">Сессия.</param>
		public SearchTreeDataService(
			ILogger<SearchTreeDataService> logger,
			ISession session)
			: base(session)
		{
			Logger = logger;
		}

		/// <summary>
		/// Brings _apiSearchTree up to date for the request. The result is left in the field
		/// rather than returned.
		/// </summary>
		private void GetSearchResultTree(
			IApiIdentifiableObject? requestSearchArea,
			IComplexCondition requestCondition,
			IAblePropertyValuesRequest values,
			ClassificationTreeOptions options,
			string? filterString = default,
			TreeFilterOptions filterOptions = TreeFilterOptions.Code | TreeFilterOptions.Name | TreeFilterOptions.Description)
		{
			// The area is resolved before anything else, because it takes part in the change test
			// below.
			IPropertyOwnerScope searchArea;

			// An explicitly given area must exist, otherwise DataNotFoundException is thrown
			// before any cached state is touched.
			if (requestSearchArea != null)
			{
				IPropertyOwnerScope? scope = Session.Objects.Get<IPropertyOwnerScope>(
					PolynomApiExtensions.CreateApiIdentifier(
						requestSearchArea.ObjectId,
						requestSearchArea.TypeId));

				if (scope == default)
				{
					throw DataNotFoundException.PropertyOwnerScope();
				}

				searchArea = scope;
			}
			else
			{
				// With no area given, the Filter object with id 1 is used as the search area.
				searchArea = Session.Objects.Get<IPropertyOwnerScope>(
					PolynomApiExtensions.CreateApiIdentifier(
						1,
						IdentifiableObjectType.Filter));
			}

			JsonSerializerOptions Options = new()
			{
				WriteIndented = false,
				PropertyNameCaseInsensitive = true
			};

			// Serializing turns the condition and values into strings that compare by content.
			// Repeated paging calls with equal requests then produce equal keys and reuse the
			// cached result.
			string conditionJson = JsonSerializer.Serialize(
				requestCondition,
				Options);
			string valuesJson = JsonSerializer.Serialize(
				values,
				Options);

			// The search reruns when there is no result yet, or when the condition, the values or
			// the area changed. Nulling the tree afterwards forces the rebuild branch below.
			if (_apiSearchResult == default ||
				conditionJson != _requestConditionJson! ||
				valuesJson != _valuesJson ||
				searchArea != _apiSearchArea)
			{
				_apiSearchResult = SearchConditionsHelper.GetSearchResult(
					Session,
					searchArea,
					requestCondition,
					values);
				_apiSearchArea = searchArea;
				_requestConditionJson = conditionJson;
				_valuesJson = valuesJson;
				_apiSearchTree = default;
			}

			// A rebuilt tree starts unfiltered, so a filter is applied only when the text is
			// non-empty. An empty filter needs no ClearFilter call here.
			if (_apiSearchTree == default || _options != options)
			{
				List<IPropertyOwnerScope>? scopes = new List<IPropertyOwnerScope>
				{
					_apiSearchResult
				};

				// The enum cast maps by underlying numeric value, so the two
				// ClassificationTreeOptions enums must keep matching values.
				_apiSearchTree = Session.Objects
					.CreateScopeClassificationTree(
						scopes,
						(Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions)options);

				if (!string.IsNullOrEmpty(filterString))
				{
					_apiSearchTree.Filter(
						filterString,
						(Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions)filterOptions);
				}

				// These values are recorded only after a successful build. If Filter throws, the
				// next call sees the new tree with stale settings.
				_options = options;
				_filterString = filterString;
				_filterOptions = filterOptions;
			}
			else
			{
				// Reused tree with unchanged filter settings: nothing to do. For example, a second
				// page request with filter "abc" returns here without touching the tree.
				if (_filterString == filterString &&
					_filterOptions == filterOptions)
				{
					return;
				}

				// Null or empty text removes the previous filter instead of filtering by an empty
				// string.
				if (string.IsNullOrEmpty(filterString))
				{
					_apiSearchTree.ClearFilter();
				}
				else
				{
					_apiSearchTree.Filter(
						filterString,
						(Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions)filterOptions);
				}

				_filterString = filterString;
				_filterOptions = filterOptions;
			}
		}

		/// <summary>
		/// Same algorithm as GetSearchResultTree, applied to _apiCompabilityTree. It shares the
		/// search-result cache, so alternating calls with different conditions rerun the search
		/// each time.
		/// </summary>
		private void GetCompabilityTree(
			IApiIdentifiableObject? requestSearchArea,
			IComplexCondition requestCondition,
			IAblePropertyValuesRequest values,
			ClassificationTreeOptions options,
			string? filterString = default,
			TreeFilterOptions filterOptions = TreeFilterOptions.Code | TreeFilterOptions.Name | TreeFilterOptions.Description)
		{
			IPropertyOwnerScope searchArea;

			if (requestSearchArea != null)
			{
				IPropertyOwnerScope? scope = Session.Objects.Get<IPropertyOwnerScope>(
					PolynomApiExtensions.CreateApiIdentifier(
						requestSearchArea.ObjectId,
						requestSearchArea.TypeId));

				if (scope == default)
				{
					throw DataNotFoundException.PropertyOwnerScope();
				}

				searchArea = scope;
			}
			else
			{
				searchArea = Session.Objects.Get<IPropertyOwnerScope>(
					PolynomApiExtensions.CreateApiIdentifier(
						1,
						IdentifiableObjectType.Filter));
			}

			JsonSerializerOptions Options = new()
			{
				WriteIndented = false,
				PropertyNameCaseInsensitive = true
			};

			string conditionJson = JsonSerializer.Serialize(
				requestCondition,
				Options);
			string valuesJson = JsonSerializer.Serialize(
				values,
				Options);

			// When the result is recomputed here, only _apiCompabilityTree is cleared.
			// _apiSearchTree keeps the tree it was built from.
			if (_apiSearchResult == default ||
				conditionJson != _requestConditionJson ||
				valuesJson != _valuesJson ||
				searchArea != _apiSearchArea)
			{
				_apiSearchResult = SearchConditionsHelper.GetSearchResult(
					Session,
					searchArea,
					requestCondition,
					values);
				_apiSearchArea = searchArea;
				_requestConditionJson = conditionJson;
				_valuesJson = valuesJson;
				_apiCompabilityTree = default;
			}

			// Because _options is shared, a search tree built with other options since the last
			// call also forces this tree to be rebuilt.
			if (_apiCompabilityTree == default || _options != options)
			{
				List<IPropertyOwnerScope>? scopes = new List<IPropertyOwnerScope>
				{
					_apiSearchResult
				};

				_apiCompabilityTree = Session.Objects
					.CreateScopeClassificationTree(
						scopes,
						(Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions)options);

				if (!string.IsNullOrEmpty(filterString))
				{
					_apiCompabilityTree.Filter(
						filterString,
						(Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions)filterOptions);
				}

				_options = options;
				_filterString = filterString;
				_filterOptions = filterOptions;
			}
			else
			{
				if (_filterString == filterString &&
					_filterOptions == filterOptions)
				{
					return;
				}

				if (string.IsNullOrEmpty(filterString))
				{
					_apiCompabilityTree.ClearFilter();
				}
				else
				{
					_apiCompabilityTree.Filter(
						filterString,
						(Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions)filterOptions);
				}

				_filterString = filterString;
				_filterOptions = filterOptions;
			}
		}

		/// <summary>
		/// Maps one wrapper tree node to an API node: applicability, child count, icon, and a flag
		/// telling whether the node itself matches the filter text. Name is checked whenever a
		/// filter text is given, while description and code are checked only when their flags are
		/// set.
		/// </summary>
		private IApplicableTreeNode MapNode(
			ITreeNode apiTreeNode,
			string? filterString,
			TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description | TreeFilterOptions.Code)
		{
			IApplicableTreeNode item = apiTreeNode.ToApplicableTreeNode();

			item.Applicability = apiTreeNode.NodeObject.GetApplicability();

			// Count and Leaf change only for nodes with children. Childless nodes keep what
			// ToApplicableTreeNode produced.
			if (apiTreeNode.Children.Count > 0)
			{
				item.Count = apiTreeNode.Children.Count;
				item.Leaf = false;
			}

			item.IconCode = apiTreeNode.GetIconCode();

			// FilterConditionApply is only ever raised here, never lowered, so any single match
			// (name, description or code) marks the node.
			if (!string.IsNullOrEmpty(filterString))
			{
				if (!string.IsNullOrEmpty(item.Name))
				{
					if (item.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
					{
						item.FilterConditionApply = true;
					}
				}

				if (filterOptions.HasFlag(TreeFilterOptions.Description))
				{
					// Rich description text is converted to plain text before matching. Node
					// objects without a description give null and are skipped.
					string? description = (apiTreeNode.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();

					if (description != default)
					{
						if (description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
						{
							item.FilterConditionApply = true;
						}
					}
				}

				if (filterOptions.HasFlag(TreeFilterOptions.Code))
				{
					// Objects without a code give null and are skipped, like the description case.
					string? code = (apiTreeNode.NodeObject as ICodeableApiObject)?.Code;

					if (code != default)
					{
						if (code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
						{
							item.FilterConditionApply = true;
						}
					}
				}
			}

			return item;
		}

		/// <summary>
		/// Получение результата поиска в классификационном дереве.
		/// </summary>
		/// <param name="requestSearchArea">Область поиска. Когда область поиска неуказана производится поиск по всей базе данных.</param>
		/// <param name="requestCondition">Условие поиска.</param>
		/// <param name="values">Атрибуты и их значения. Коллекция значений атрибутов для атрибутивного поиска.</param>
		/// <param name="options">Опции.</param>
		/// <param name="filterString">Строка фильтрации.</param>
		/// <param name="filterOptions">Атрибуты объектов, по которым осуществляется фильтрация дерева.</param>
		/// <param name="cancellationToken">Token. Токен отмены задачи.</param>
		/// <returns>Возвращает узлы результата поиска.</returns>
		/// <exception cref="DataNotFoundException"/>
		public async Task<IPaginatedList<IApplicableTreeNode>> GetSearchResultAsync(
			IApiIdentifiableObject? requestSearchArea,
			IComplexConditionRequest requestCondition,
			IAblePropertyValuesRequest values,
			ClassificationTreeOptions options = ClassificationTreeOptions.Default,
			string? filterString = "",
			TreeFilterOptions filterOptions = TreeFilterOptions.Code | TreeFilterOptions.Name | TreeFilterOptions.Description,
			CancellationToken cancellationToken = default)
		{
			// Awaiting a completed task only satisfies the async signature. All work below runs
			// synchronously on the caller's thread.
			await Task.CompletedTask;

			// This call must come first. It leaves _apiSearchTree built and filtered for this
			// request, and the root is read from it below.
			GetSearchResultTree(
				requestSearchArea,
				requestCondition.ToComplexCondition(),
				values,
				options,
				filterString,
				filterOptions);

			// Fixed single-page envelope holding at most the root node. Its counts do not depend
			// on how many nodes the tree has.
			PaginatedList<IApplicableTreeNode> paginatedList = new()
			{
				Items = new List<IApplicableTreeNode>(),
				PageNumber = 1,
				PageSize = 1,
				TotalPages = 1,
				TotalCount = 1,
				HasNextPage = false,
				HasPreviousPage = false
			};

			// Only the root is mapped. Its children are fetched later through
			// GetSearchResultNodeChildrenAsync.
			IApplicableTreeNode node = MapNode(
				_apiSearchTree!.RootNode,
				filterString,
				filterOptions);

			// When the root has no children, Leaf keeps the value produced by the conversion, and
			// a true value leaves Items empty while TotalCount stays 1.
			if (!node.Leaf)
			{
				paginatedList.Items.Add(node);
			}

			return paginatedList;
		}

		/// <summary>
		/// Получение объектов выбранного узла результата поиска в классификационном дереве.
		/// </summary>
		/// <param name="nodeObject">Объект выбранного узла.</param>
		/// <param name="requestSearchArea">Область поиска. Когда область поиска неуказана производится поиск по всей базе данных.</param>
		/// <param name="requestCondition">Условие поиска.</param>
		/// <param name="values">Атрибуты и их значения. Коллекция значений атрибутов для атрибутивного поиска.</param>
		/// <param name="pageNumber">Номер страницы.</param>
		/// <param name="pageSize">Размер страницы.</param>
		/// <param name="startIndex">Начиная с порядкового номера выбранного узла.</param>
		/// <param name="endIndex">Заканчивая порядковым номером выбранного узла.</param>
		/// <param name="options">Опции.</param>
		/// <param name="filterString">Строка фильтрации.</param>
		/// <param name="filterOptions">Атрибуты объектов, по которым осуществляется фильтрация дерева.</param>
		/// <param name="cancellationToken">Token. Токен отмены задачи.</param>
		/// <returns>Возвращает узлы результата поиска.</returns>
		/// <exception cref="DataNotFoundException"/>
		public async Task<IPaginatedList<IApplicableTreeNode>> GetSearchResultNodeChildrenAsync(
			IApiIdentifiableObject nodeObject,
			IApiIdentifiableObject? requestSearchArea,
			IComplexConditionRequest requestCondition,
			IAblePropertyValuesRequest values,
			int pageNumber,
			int pageSize,
			int startIndex,
			int endIndex,
			ClassificationTreeOptions options = ClassificationTreeOptions.Default,
			string? filterString = "",
			TreeFilterOptions filterOptions = TreeFilterOptions.Code | TreeFilterOptions.Name | TreeFilterOptions.Description,
			CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// The same request reuses the cached search and tree, so paging through children does
			// not rerun the search.
			GetSearchResultTree(
				requestSearchArea,
				requestCondition.ToComplexCondition(),
				values,
				options,
				filterString,
				filterOptions);

			// The node is located by its resolved API object, not by position, so it can be found
			// at any depth.
			IApiObject @object = Session.Objects
				.Get(nodeObject.ToApiIdentifier());

			IReadOnlyList<ITreeNode> nodes = _apiSearchTree!.FindNodeRecursive(@object);

			// Exactly one occurrence is required. An object found zero times, or found under
			// several parents, raises DataNotFoundException.
			if (nodes.Count != 1)
			{
				throw DataNotFoundException.TreeItem();
			}

			ITreeNode node = nodes[0];

			List<IApplicableTreeNode> apiTreeNodes = new();

			IReadOnlyList<ITreeNode> pageNodes;

			// totalCount covers all children, including null entries skipped below, regardless of
			// the page requested.
			int totalCount = node.Children.Count;
			bool hasNextPage = false;

			// A non-zero startIndex selects a 1-based inclusive range and overrides paging. For
			// example, startIndex 3 and endIndex 5 give GetRange(2, 3), which returns children 3
			// to 5.
			if (startIndex != 0)
			{
				if (endIndex == 0)
				{
					// endIndex 0 requests totalCount items from startIndex - 1. With startIndex 1
					// this is GetRange(0, totalCount), which returns all children.
					pageNodes = node.Children
						.GetRange(
							startIndex - 1,
							totalCount);
				}
				else
				{
					pageNodes = node.Children
						.GetRange(
							startIndex - 1,
							endIndex - startIndex + 1);
				}
			}
			else
			{
				// Since && binds tighter than ||, all children are returned when both paging
				// values are 0, or when page 1 already holds every child. For example, 8 children
				// with pageSize 10 take this branch.
				if (pageNumber == 0 && pageSize == 0 ||
					(pageNumber == 1 && totalCount <= pageSize))
				{
					pageNodes = node.Children.ToList();
				}
				else
				{
					// Pages are 1-based. For example, pageNumber 3 and pageSize 10 start at index
					// 20 and take 10 nodes, and hasNextPage becomes true only if 30 < totalCount.
					int firstElementIndex = (pageNumber - 1) * pageSize;
					pageNodes = node.Children
						.GetRange(
							firstElementIndex,
							pageSize);
					if (firstElementIndex + pageSize < totalCount)
					{
						hasNextPage = true;
					}
				}
			}

			foreach (ITreeNode pageNode in pageNodes)
			{
				// Null nodes and nodes without an object are dropped, so Items can be shorter than
				// the requested range or page.
				if (pageNode != default &&
					pageNode.NodeObject != default)
				{
					IApplicableTreeNode applicableTreeNode = MapNode(
						pageNode,
						filterString,
						filterOptions);

					apiTreeNodes.Add(applicableTreeNode);
				}
			}

			// hasNextPage stays false for index ranges and for the all-children branch; only the
			// paged branch can raise it.
			return new PaginatedList<IApplicableTreeNode>(
				apiTreeNodes,
				totalCount,
				pageNumber,
				pageSize,
				hasNextPage);
		}

		/// <summary>
		/// Получение результата поиска в классификационном дереве.
		/// </summary>
		/// <param name="elementId">Идентификатор  элемента, используемого для генерации дерева.</param>
		/// <param name="linkDefinitionEndId">Идентификатор определения связи.</param>
		/// <param name="options">Опции.</param>
		/// <param name="filterString">Строка фильтрации.</param>
		/// <param name="filterOptions">Атрибуты объектов, по которым осуществляется фильтрация дерева.</param>
		/// <param name="cancellationToken">Token. Токен отмены задачи.</param>
		/// <returns>Возвращает узлы результата поиска.</returns>
		/// <exception cref="DataNotFoundException"/>
		public async Task<IPaginatedList<IApplicableTreeNode>> GetCompabilityElementsAsync(
			int elementId,
			int linkDefinitionEndId,
			ClassificationTreeOptions options = ClassificationTreeOptions.Default,
			string? filterString = "",
			TreeFilterOptions filterOptions = TreeFilterOptions.Code | TreeFilterOptions.Name | TreeFilterOptions.Description,
			CancellationToken cancellationToken = default)
		{
			// Same synchronous pattern: the await only makes the method async.
			await Task.CompletedTask;

			// The compatibility search always runs in the Filter object with id 1.
			IApiIdentifiableObject searchAreaRequest = new ApiIdentifiableObject()
			{
				ObjectId = 1,
				TypeId = IdentifiableObjectType.Filter
			};

			// A single enabled compatibility condition pairs the element with the link definition
			// end, so the search finds objects compatible with that element through that link end.
			IComplexCondition request = new ComplexCondition()
			{
				ElementConditions = new List<ICompatibilityConditionForElement>(1)
				{
					new CompatibilityConditionForElement()
					{
						Enabled = true,
						Element = new ApiNamedObject
						{
							ObjectId = elementId,
							TypeId = IdentifiableObjectType.Element
						},
						LinkDefinitionEnd = new LinkDefinitionEnd
						{
							ObjectId = linkDefinitionEndId,
							TypeId = IdentifiableObjectType.LinkDefinitionEnd
						}
					}
				}
			};

			// Empty values keep the values key constant across these calls, so only elementId or
			// linkDefinitionEndId changes rerun the search.
			GetCompabilityTree(
				searchAreaRequest,
				request,
				new AblePropertyValuesRequest(),
				options,
				filterString,
				filterOptions);

			PaginatedList<IApplicableTreeNode> paginatedList = new()
			{
				Items = new List<IApplicableTreeNode>(),
				PageNumber = 1,
				PageSize = 1,
				TotalPages = 1,
				TotalCount = 1,
				HasNextPage = false,
				HasPreviousPage = false
			};

			// The root is mapped with the same filter flags as its children.
			IApplicableTreeNode node = MapNode(
				_apiCompabilityTree!.RootNode,
				filterString,
				filterOptions);

			// Unlike GetSearchResultAsync, the root is added even when it maps as a leaf.
			paginatedList.Items.Add(node);

			return paginatedList;
		}

		/// <summary>
		/// Получение объектов выбранного узла результата поиска в классификационном дереве.
		/// </summary>
		/// <param name="nodeObject">Объект выбранного узла.</param>
		/// <param name="elementId">Идентификатор  элемента, используемого для генерации дерева.</param>
		/// <param name="linkDefinitionEndId">Идентификатор определения связи.</param>
		/// <param name="pageNumber">Номер страницы.</param>
		/// <param name="pageSize">Размер страницы.</param>
		/// <param name="startIndex">Начиная с порядкового номера выбранного узла.</param>
		/// <param name="endIndex">Заканчивая порядковым номером выбранного узла.</param>
		/// <param name="options">Опции.</param>
		/// <param name="filterString">Строка фильтрации.</param>
		/// <param name="filterOptions">Атрибуты объектов, по которым осуществляется фильтрация дерева.</param>
		/// <param name="cancellationToken">Token. Токен отмены задачи.</param>
		/// <returns>Возвращает узлы результата поиска.</returns>
		/// <exception cref="DataNotFoundException"/>
		public async Task<IPaginatedList<IApplicableTreeNode>> GetCompabilityElementsNodeChildrenAsync(
			IApiIdentifiableObject nodeObject,
			int elementId,
			int linkDefinitionEndId,
			int pageNumber,
			int pageSize,
			int startIndex,
			int endIndex,
			ClassificationTreeOptions options = ClassificationTreeOptions.Default,
			string? filterString = "",
			TreeFilterOptions filterOptions = TreeFilterOptions.Code | TreeFilterOptions.Name | TreeFilterOptions.Description,
			CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// The area and condition are rebuilt exactly as in GetCompabilityElementsAsync. The
			// same ids then give equal JSON keys and reuse the tree built by that call.
			IApiIdentifiableObject searchAreaRequest = new ApiIdentifiableObject()
			{
				ObjectId = 1,
				TypeId = IdentifiableObjectType.Filter
			};

			IComplexCondition request = new ComplexCondition()
			{
				ElementConditions = new List<ICompatibilityConditionForElement>(1)
				{
					new CompatibilityConditionForElement()
					{
						Enabled = true,
						Element = new ApiNamedObject
						{
							ObjectId = elementId,
							TypeId = IdentifiableObjectType.Element
						},
						LinkDefinitionEnd = new LinkDefinitionEnd
						{
							ObjectId = linkDefinitionEndId,
							TypeId = IdentifiableObjectType.LinkDefinitionEnd
						}
					}
				}
			};

			// Must run before the lookup so _apiCompabilityTree matches these ids and filter
			// settings.
			GetCompabilityTree(
				searchAreaRequest,
				request,
				new AblePropertyValuesRequest(),
				options,
				filterString,
				filterOptions);

			IApiObject @object = Session.Objects
				.Get(nodeObject.ToApiIdentifier());

			// Lookup rules match GetSearchResultNodeChildrenAsync: the object must occur exactly
			// once in the compatibility tree.
			IReadOnlyList<ITreeNode> nodes = _apiCompabilityTree!.FindNodeRecursive(@object);

			if (nodes.Count != 1)
			{
				throw DataNotFoundException.TreeItem();
			}

			ITreeNode node = nodes[0];

			List<IApplicableTreeNode> apiTreeNodes = new();

			IReadOnlyList<ITreeNode> pageNodes;

			int totalCount = node.Children.Count;
			bool hasNextPage = false;

			// Index range versus page selection follows the same rules and arithmetic as in
			// GetSearchResultNodeChildrenAsync.
			if (startIndex != 0)
			{
				if (endIndex == 0)
				{
					pageNodes = node.Children
						.GetRange(
							startIndex - 1,
							totalCount);
				}
				else
				{
					pageNodes = node.Children
						.GetRange(
							startIndex - 1,
							endIndex - startIndex + 1);
				}
			}
			else
			{
				// Both paging values 0, or a first page that holds every child, returns all
				// children unsliced.
				if (pageNumber == 0 && pageSize == 0 ||
					(pageNumber == 1 && totalCount <= pageSize))
				{
					pageNodes = node.Children.ToList();
				}
				else
				{
					// For example, pageNumber 2 and pageSize 5 start at index 5 and take 5 nodes,
					// with another page only if 10 < totalCount.
					int firstElementIndex = (pageNumber - 1) * pageSize;
					pageNodes = node.Children
						.GetRange(
							firstElementIndex,
							pageSize);
					if (firstElementIndex + pageSize < totalCount)
					{
						hasNextPage = true;
					}
				}
			}

			foreach (ITreeNode pageNode in pageNodes)
			{
				// Entries without a node or node object are skipped but still counted in
				// totalCount.
				if (pageNode != default &&
					pageNode.NodeObject != default)
				{
					IApplicableTreeNode applicableTreeNode = MapNode(
						pageNode,
						filterString,
						filterOptions);

					apiTreeNodes.Add(applicableTreeNode);
				}
			}

			// totalCount reports all children of the node, not the number of mapped items
			// returned.
			return new PaginatedList<IApplicableTreeNode>(
				apiTreeNodes,
				totalCount,
				pageNumber,
				pageSize,
				hasNextPage);
		}
	}
}
