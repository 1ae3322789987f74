/*
 * Runs property searches over owner scopes and manages the current user's saved search conditions.
 * Request identifiers are resolved to session objects, mapped to API search models, and results
 * are turned into paged lists of search result objects. Both search entry points build an owner
 * scope and a mapped condition, then share ProcessSearch. ProcessSearch keeps the last result
 * enumerator and its request key in instance fields, so that a request for the next page resumes
 * where the previous page stopped. Saving a condition rebuilds it as session condition objects,
 * then replaces any stored condition with the same name inside one transaction.
 */
namespace Welletec.Polynom.Web.Api.Data.Sources.Search
{
	using System;
	using System.Collections.Generic;
	using System.Text.Json;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;

	using Microsoft.Extensions.Logging;

	using Welletec.Polynom.Web.Api.Client.Interfaces;
	using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
	using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
	using Welletec.Polynom.Web.Api.Client.Models;
	using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
	using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
	using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
	using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;
	using Welletec.Polynom.Web.Api.Data.Reflection.Requests.Search;
	using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
	using Welletec.Polynom.Web.Api.Data.Sources.Data;
	using Welletec.Polynom.Web.Api.Data.Sources.Data.Links;
	using Welletec.Polynom.Web.Api.Data.Sources.Common;
	using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
	using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
	using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
	using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
	using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
	using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
	using Welletec.Polynom.Wrapper.FullMdm.Enums;
	using Welletec.Polynom.Web.Api.Core.Interfaces;
	using Welletec.Polynom.Web.Exceptions;
	using IComparingCondition = Welletec.Polynom.Web.Api.Client.Interfaces.IComparingCondition;
	using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
	using IPropertyDefinitionMetadata = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinitionMetadata;
	using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
	using IConceptPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource;
	using IDoublePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition;
	using ISinglePropertyValueOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISinglePropertyValueOwner;
	using ITablePropertyDefinitionColumn = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinitionColumn;
	using ILinkInstance = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance;
	using ITablePropertyRow = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyRow;
	using IFile = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFile;
	using MeasureUnitMapper = Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement.MeasureUnitMapper;

	/// <summary>
	/// Сервис для работы с реестром
	/// </summary>
	public class PropertySearchDataService : DataService<IIdentifiableObject>, IPropertySearchDataService
	{
		/// <summary>
		/// Used only by the constructor assignment in the code shown.
		/// </summary>
		private readonly ILogger<PropertySearchDataService> _logger;
		/// <summary>
		/// Passed to the search helper when results are computed and when conditions are saved, and
		/// used to fetch image files when a stored condition is loaded.
		/// </summary>
		private readonly IFileManagerService _fileManagerService;
		/// <summary>
		/// Key of the last fresh search: the serialized condition, values and page size, joined by
		/// "|". A continuation request must produce the same key.
		/// </summary>
		private string _requestConditionSerialized = string.Empty;
		/// <summary>
		/// Owner scope of the last fresh search. It is read only after the page-number checks pass,
		/// so while it is still unset it is never dereferenced.
		/// </summary>
		private IPropertyOwnerScope _apiRequestSearchArea;
		/// <summary>
		/// Page number whose results were last served with more items still pending, or 0 when no
		/// page can be resumed.
		/// </summary>
		private int _pageNumberSearchResult;
		/// <summary>
		/// Enumerator over the last search's results. Between calls it stays positioned on the
		/// first item of the next page.
		/// </summary>
		private IEnumerator<IPropertyOwnerScopeItem> _searchResultEnumerator;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="logger">Логгер.</param>
		/// <param name="session">Сессия</param>
		/// <param name="fileManagerService">Файловый менеджер</param>
		public PropertySearchDataService(ILogger<PropertySearchDataService> logger, ISession session, IFileManagerService fileManagerService) : base(session)
		{
			// Logger and file manager are injected. The session is handed to the base DataService,
			// which exposes it as Session.
			this._logger = logger;
			this._fileManagerService = fileManagerService;
		}


		/// <summary>
		/// Resolves the predefined "Name" concept property source by its system code and builds its
		/// search condition through GetSearchConditionAsync, using that object's id and type.
		/// </summary>
		public async Task<ISearchCondition> GetDefaultSearchConditionAsync(CancellationToken cancellationToken = default)
		{
			// Получаем IApiObject
			var nameConcepted = Session.Objects.Get<IConceptPropertySource>(SystemEntityCodes.ClassificationItemName); // Предопределенное понятие "Имя"

			// The object's ObjectType is cast straight to IdentifiableObjectType, so the two enums
			// are expected to share numeric values.
			return await this.GetSearchConditionAsync(new IdentifierRequest()
			{
				ObjectId = nameConcepted.ObjectId,
				TypeId = (IdentifiableObjectType)nameConcepted.ObjectType,
			}, cancellationToken);
		}

		/// <summary>
		/// Заполняет информацию о свойстве в <paramref name="searchCondition"/> информацией для определения свойства в <paramref name="apiPropertyDefinition"/> и метаданных <paramref name="apiMetaData"/>.
		/// </summary>
		private void MapPropertyDefinitionInfo(SearchCondition searchCondition, IPropertyDefinition apiPropertyDefinition, IPropertyDefinitionMetadata apiMetaData)
		{
			// Maps the definition together with its items, and the metadata, into the web models.
			searchCondition.PropertyDefinition = PropertyDefinitionWithItemsMapper.ToPropertyDefinitionWithItems(apiPropertyDefinition);
			searchCondition.DefinitionMetaData = PropertyDefinitionMetadataMapper.ToPropertyDefinitionMetadata(apiMetaData);
			// Only for double definitions whose measure's basic unit is the dimensionless unit.
			// The unit list is cleared so the client gets no units to choose from for a unitless
			// value.
			if (apiPropertyDefinition is IDoublePropertyDefinition doubleDefinition && doubleDefinition.MeasureEntity.BasicUnit.Id == MeasureUnitMapper.DimensionlessUnitUid)
			{
				searchCondition.PropertyDefinition.MeasureUnits = null;
			}
		}

		/// <summary>
		/// Builds a search condition that describes a single property target. The target can be a
		/// concept property source, a free property definition, a nested contract property or a
		/// table column. Any other object type yields an empty SearchCondition.
		/// </summary>
		public async Task<ISearchCondition> GetSearchConditionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			// Nothing here is awaited. The method runs synchronously and only keeps the async
			// signature.
			await Task.CompletedTask;

			var apiObject = Session.Objects.Get(request.ToApiIdentifier());
			var result = new SearchCondition();
			// Any exception while mapping is swallowed, and the caller gets a fresh, empty
			// SearchCondition instead of a half-filled one.
			try
			{
				switch (apiObject)
				{
					case IConceptPropertySource apiConceptPropertySource:
						// Если определили понятие, значит это свойство с привязкой к структуре
						var propertyConcept = apiConceptPropertySource.Concept;
						// A concept property source with no concept leaves the result empty.
						if (propertyConcept is not null)
						{
							var apiPropertyDefinition = apiConceptPropertySource.GetPropertyDefinition();
							// Metadata is looked up by the definition's type through the session,
							// unlike the free-definition case, which asks the definition itself.
							var apiMetaData = Session.Metadata.GetPropertyDefinitionMetadata(apiPropertyDefinition.Type);

							MapPropertyDefinitionInfo(result, apiPropertyDefinition, apiMetaData);

							// Информация по направлению
							result.SearchConditionTargetQualifier = apiConceptPropertySource.ToIdentifiableObject();
							result.PropertyName = apiConceptPropertySource.DisplayName;
							result.ConceptName = propertyConcept.Name;
							result.IsConceptedProperty = true;
						}
						break;
					// Определение свойства без привязки к структуре
					case IPropertyDefinition apiPropertyDefinition:
						{
							// A free definition carries no target qualifier, so
							// SearchConditionTargetQualifier stays unset.
							var apiMetaData = apiPropertyDefinition.GetMetadata();
							MapPropertyDefinitionInfo(result, apiPropertyDefinition, apiMetaData);

							// Информация по направлению
							result.PropertyName = apiPropertyDefinition.Name;
							result.ConceptName = string.Empty;
							result.IsConceptedProperty = false;
						}
						break;
					// Nested contract property: the definition comes from the nested item, while
					// the target qualifier is the wrapper itself.
					case INestedContractPropertySourceWrapper nestedContractPropertySourceWrapper:
						{
							var nestedPropertyDefinition =
								nestedContractPropertySourceWrapper.NestedItem.
									GetPropertyDefinition();
							var nestedPropertyDefinitionMetaData =
								Session.Metadata.GetPropertyDefinitionMetadata(nestedPropertyDefinition.Type);

							MapPropertyDefinitionInfo(result, nestedPropertyDefinition,
								nestedPropertyDefinitionMetaData);

							// Информация по направлению
							result.SearchConditionTargetQualifier =
								nestedContractPropertySourceWrapper.ToIdentifiableObject();
							// Display name is "<contract name>: <nested item name>". For example,
							// contract "Valve" and item "Diameter" give "Valve: Diameter".
							result.PropertyName =
								$"{nestedContractPropertySourceWrapper.Contract.Name}: {nestedContractPropertySourceWrapper.NestedItem.DisplayName}";
							// The concept name is taken from the containing item's contract, not
							// from the wrapper's own contract.
							result.ConceptName = nestedContractPropertySourceWrapper.ContainingItem.Contract.Name;
							result.IsConceptedProperty = true;
						}
						break;

					// Детерминированный доступ к полям табличной секции
					case ITablePropertyDefinitionColumn apiPropertyColumn:
						// Built with the same "<contract>: <column>" pattern as nested properties,
						// but the result is marked as not concepted.
						string propertyName = apiPropertyColumn.Contract.Name + ": " + apiPropertyColumn.DisplayName;
						var wrappedPropertyDefinition = apiPropertyColumn.GetPropertyDefinition();
						var wrappedPropertyDefinitionMetaData =
							Session.Metadata.GetPropertyDefinitionMetadata(wrappedPropertyDefinition.Type);

						MapPropertyDefinitionInfo(result, wrappedPropertyDefinition, wrappedPropertyDefinitionMetaData);

						// Информация по направлению
						result.SearchConditionTargetQualifier = apiPropertyColumn.ToIdentifiableObject();
						result.PropertyName = propertyName;
						result.ConceptName = string.Empty;
						result.IsConceptedProperty = false;
						break;
				}
			}
			catch
			{
				return new SearchCondition();
			}

			return result;
		}

		/// <summary>
		/// Lists the comparing conditions of the link definition that owns the requested link end.
		/// Each entry is built from whichever side of the comparing condition definition belongs to
		/// the requested end.
		/// </summary>
		public async Task<List<IComparingCondition>> GetComparingConditions(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// Throws when the identifier does not resolve to a link definition end.
			var linkDefinitionEnd = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>(PolynomApiExtensions.CreateApiIdentifier(request.ObjectId, request.TypeId)) ?? throw DataNotFoundException.LinkDefinitionEnd();

			var result = new List<IComparingCondition>();
			foreach (var comparingListConditionDefinition in linkDefinitionEnd.Definition.ComparingConditionDefinitions)
			{
				// Compares only ObjectId against the source end. When it does not match, the
				// destination side is used, even if that side does not match either.
				var definitionEnd = comparingListConditionDefinition.Source.LinkDefinitionEnd.ObjectId == request.ObjectId
					? comparingListConditionDefinition.Source
					: comparingListConditionDefinition.Destination;
				var comparingCondition = definitionEnd.ComparingConditionDefinition.ToComparingCondition();
				// Starts mandatory conditions enabled and optional ones disabled.
				comparingCondition.IsEnabled = comparingCondition.IsMandatory;

				// Only the first property qualifier of the chosen end is used. An end with no
				// qualifiers throws, naming the comparing condition definition.
				var propertyQualifier = definitionEnd.PropertyQualifiers.FirstOrDefault();
				if (propertyQualifier is null)
				{
					throw DataNotFoundException.ComparingConditionPropertyQualifier(comparingListConditionDefinition.Name);
				}

				switch (propertyQualifier)
				{
					case IConceptPropertySource apiConceptPropertySource:
						{
							var apiPropertyDefinition = apiConceptPropertySource.GetPropertyDefinition();
							comparingCondition.PropertyDefinition = PropertyDefinitionWithItemsMapper.ToPropertyDefinitionWithItems(apiPropertyDefinition);
						}
						break;
					case IPropertyDefinition apiPropertyDefinition:
						comparingCondition.PropertyDefinition = PropertyDefinitionWithItemsMapper.ToPropertyDefinitionWithItems(apiPropertyDefinition);
						break;
					// A qualifier that is neither a concept property source nor a property
					// definition stops the whole list with an exception.
					default:
						throw DataNotFoundException.InvalidType();
				}

				result.Add(comparingCondition);
			}

			return result;
		}

		/// <summary>
		/// Searches one owner scope with a mapped complex condition. The search itself and the
		/// pagination are handled by ProcessSearch.
		/// </summary>
		public async Task<IPaginatedList<IPropertySearchResultObject>> GetSearchResultAsync(
			IIdentifiableObject requestSearchArea, IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values, int pageNumber,
			int pageSize, bool fastSearch = false, CancellationToken cancellationToken = default)
		{
			// The null-coalescing throw binds only to the else branch. A null search area selects
			// the scope with object id 1, with no null check, while a supplied area that does not
			// resolve throws.
			var apiOwnerScope = requestSearchArea is null ? Session.Objects.Get<IPropertyOwnerScope>(PolynomApiExtensions.CreateApiIdentifier(1, IdentifiableObjectType.PropertyOwnerSearchArea)) :
				Session.Objects.Get<IPropertyOwnerScope>(PolynomApiExtensions.CreateApiIdentifier(requestSearchArea.ObjectId, requestSearchArea.TypeId)) ??
				throw DataNotFoundException.PropertyOwnerScope();

			var mappedCondition = ComplexConditionRequestMapper.ToComplexCondition(requestCondition);
			return await ProcessSearch(apiOwnerScope, mappedCondition, values, pageNumber, pageSize, fastSearch, cancellationToken);
		}

		/// <summary>
		/// Like GetSearchResultAsync, but the scope is first combined from a tree of scopes by
		/// ProcessComplexOwnerScope.
		/// </summary>
		public async Task<IPaginatedList<IPropertySearchResultObject>> GetComplexOwnerScopeSearchResultAsync(IGroupedPropertyOwnerScope groupedOwnerScope,
			IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values, int pageNumber, int pageSize, bool fastSearch = false,
			CancellationToken cancellationToken = default)
		{
			var apiOwnerScope = ProcessComplexOwnerScope(groupedOwnerScope);
			var complexConditionRequest = ComplexConditionRequestMapper.ToComplexCondition(requestCondition);
			return await ProcessSearch(apiOwnerScope, complexConditionRequest, values, pageNumber, pageSize, fastSearch, cancellationToken);
		}

		public async Task<IPropertySearchResultObject> GetSearchResultItemAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// Fetches one property owner by identifier and maps it with full detail, the same way
			// as a non-fast search result.
			var apiPropertyOwner =
				Session.Objects.Get<IPropertyOwner>(PolynomApiExtensions.CreateApiIdentifier(request.ObjectId, request.TypeId)) ??
				throw DataNotFoundException.PropertyOwner();

			return MapPropertyOwner(apiPropertyOwner);
		}

		/// <summary>
		///  Обработка поиска.
		/// </summary>
		/// <param name="apiOwnerScope">Апи область поиска<see cref="IPropertyOwnerScope"/></param>
		/// <param name="requestCondition">Заполненное условие поиска</param>
		/// <param name="values">Запрос для получения определение свойства</param>
		/// <param name="pageNumber">Номер страницы данных.</param>
		/// <param name="pageSize">Количество элементов на странице.</param>
		/// <param name="fastSearch">Быстрый поиск. Признак того, что описание вернется без детальной информации.</param>
		/// <param name="cancellationToken">Токен отмены операции.</param>
		/// <returns>Данные страницы реестра</returns>
		private async Task<IPaginatedList<IPropertySearchResultObject>> ProcessSearch(IPropertyOwnerScope apiOwnerScope,
			Welletec.Polynom.Web.Api.Client.Interfaces.IComplexCondition requestCondition, IAblePropertyValuesRequest values, int pageNumber, int pageSize, bool fastSearch = false,
			CancellationToken cancellationToken = default)
		{
			// Runs synchronously. GetCompabilityElementsAsync depends on this when it reads
			// .Result.
			await Task.CompletedTask;

			var items = new List<IPropertySearchResultObject>();
			// The page number is left out of the key because it is checked separately against the
			// page last served.
			var requestConditionSerialized = JsonSerializer.Serialize(requestCondition) + "|" + JsonSerializer.Serialize(values) + "|" + pageSize;
			int startIndex;
			// A page is continued from the cached enumerator only when it directly follows the
			// last page served, over the same scope and with the same serialized condition, values
			// and page size. Any other request runs the search again from the start. The cache lives
			// in instance fields, so it carries over between calls only while this service instance
			// is reused.
			if (pageNumber >= 2 && pageNumber == _pageNumberSearchResult + 1 &&
			    _apiRequestSearchArea.Equals(apiOwnerScope) &&
			    requestConditionSerialized.Equals(_requestConditionSerialized))
			{
				// On continuation the enumerator already sits on this page's first item, so that
				// item is added before the fill loop runs.
				startIndex = pageSize * (pageNumber - 1);
				ProcessSearchResultItem(items, fastSearch);
			}
			else
			{
				// Fresh search: computes the results, then stores the scope, the key and a new
				// enumerator for any later continuation.
				var searchResult = SearchConditionsHelper.GetSearchResult(Session, apiOwnerScope, requestCondition, values, _fileManagerService);
				var searchResultPropertyOwnerScopeItems = searchResult.GetPropertyOwnerScopeItems<IPropertyOwner>();

				_apiRequestSearchArea = apiOwnerScope;
				_requestConditionSerialized = requestConditionSerialized;
				_searchResultEnumerator = searchResultPropertyOwnerScopeItems.GetEnumerator();

				var i = 1;
				// The first MoveNext moves onto item 1. The loop then advances
				// pageSize*(pageNumber-1) more times. For pageNumber 3 and pageSize 10 it makes 20
				// moves, so Current is item 21, the first item of page 3. The skip counts raw
				// items, including any that ProcessSearchResultItem later drops.
				_searchResultEnumerator.MoveNext();
				while (i <= pageSize * (pageNumber - 1) && _searchResultEnumerator.MoveNext())
				{
					i++;
				}

				// A null Current after the skip is treated as an empty result. The function
				// returns an empty page with total 0 and clears the resume state.
				if (_searchResultEnumerator.Current is null)
				{
					_pageNumberSearchResult = 0;
					return new PaginatedList<IPropertySearchResultObject>(items, 0, pageNumber, pageSize);
				}
				startIndex = pageSize * (pageNumber - 1);
				ProcessSearchResultItem(items, fastSearch);
			}

			// Page size 0 together with page number 0 means "all items". Page number 0 also never
			// takes the continuation path, so this always follows a fresh search from item 1.
			if (pageSize == 0 && pageNumber == 0)
			{
				while (_searchResultEnumerator.MoveNext())
				{
					ProcessSearchResultItem(items, fastSearch);
				}
			}
			else
			{
				// Fills until the page holds pageSize added items or the results run out. With
				// startIndex 20 and pageSize 10 it stops at 10 items. Counting uses items.Count,
				// so skipped file owners do not reduce the page.
				while (startIndex + items.Count < pageSize * pageNumber && _searchResultEnumerator.MoveNext())
				{
					ProcessSearchResultItem(items, fastSearch);
				}
			}

			bool hasNext;
			// This extra MoveNext detects more results and also leaves the enumerator on the next
			// page's first item, which the continuation path relies on.
			if (_searchResultEnumerator.MoveNext())
			{
				hasNext = true;
			}
			else
			{
				hasNext = false;
			}

			// Records the page just served, when more items follow, so that a request for the next
			// page can resume the enumerator.
			_pageNumberSearchResult = hasNext ? pageNumber : 0;
			// The total passed is startIndex plus the items on this page, not the full result
			// count. Whether more results exist is reported through hasNext.
			return new PaginatedList<IPropertySearchResultObject>(items, startIndex + items.Count, pageNumber, pageSize, hasNext);
		}

		/// <summary>
		/// Обработчк зоны видимости любой сложности
		/// </summary>
		private IPropertyOwnerScope ProcessComplexOwnerScope(IGroupedPropertyOwnerScope groupedPropertyOwnerScope)
		{
			IPropertyOwnerScope result = null;

			foreach (var identifiableObject in groupedPropertyOwnerScope.OwnerScopes)
			{
				// Each listed scope must resolve, otherwise the whole combination throws.
				var apiOwnerScope = Session.Objects.Get<IPropertyOwnerScope>(PolynomApiExtensions.CreateApiIdentifier(identifiableObject.ObjectId, identifiableObject.TypeId)) ??
				                    throw DataNotFoundException.PropertyOwnerScope();
				if (result is null)
				{
					result = apiOwnerScope;
				}
				else
				{
					result = groupedPropertyOwnerScope.IntersectionType ? result.Intersect(apiOwnerScope) : result.Union(apiOwnerScope);
				}
			}

			foreach (var groupedOwnerScope in groupedPropertyOwnerScope.GroupedOwnerScopes)
			{
				var apiOwnerScope = ProcessComplexOwnerScope(groupedOwnerScope);
				if (result is null)
				{
					result = apiOwnerScope;
				}
				else
				{
					result = groupedPropertyOwnerScope.IntersectionType ? result.Intersect(apiOwnerScope) : result.Union(apiOwnerScope);
				}
			}

			return result!;
		}

		/// <summary>
		/// Заполнить объект результата => данные объекта
		/// </summary>
		/// <param name="items">Обрабатываемая коллекция объект реестра</param>
		/// <param name="fastSearch">Быстрый поиск - признак того, что данные вернется с кратким описанием</param>
		private void ProcessSearchResultItem(List<IPropertySearchResultObject> items, bool fastSearch)
		{
			// Reads the shared enumerator's current item, so a caller must have positioned it
			// first. A result without a property owner throws.
			var apiPropertyOwner = this._searchResultEnumerator.Current.PropertyOwner;
			if (apiPropertyOwner is null)
			{
				throw DataNotFoundException.PropertyOwner();
			}

			// Owners whose ObjectType is WithoutClassificationFile are dropped without adding
			// anything to the page.
			if (apiPropertyOwner.ObjectType == ObjectType.WithoutClassificationFile)
			{
				return;
			}

			// Fast search adds only name, id and type. Otherwise the full mapping in
			// MapPropertyOwner is used.
			if (fastSearch)
			{
				items.Add(new PropertySearchResultObject
				{
					Name = apiPropertyOwner.GetName(),
					ObjectId = apiPropertyOwner.ObjectId,
					TypeId = (IdentifiableObjectType)apiPropertyOwner.ObjectType,
				});
			}
			else
			{
				items.Add(MapPropertyOwner(apiPropertyOwner));
			}
		}

		/// <summary>
		/// Maps an owner to a search result. Link instances get a link result with an icon. Table
		/// rows are replaced by their owner and recorded as TableRow. Files are replaced by their
		/// files owner, with the file name prefixed to the displayed name.
		/// </summary>
		private IPropertySearchResultObject MapPropertyOwner(IPropertyOwner apiPropertyOwner)
		{
			// Links return early, so the path and classification info set at the end are never
			// filled for them.
			if (apiPropertyOwner is ILinkInstance apiLink)
			{
				var linkSearchResult = PropertySearchResultObjectMapper.ToPropertySearchResultObject(apiLink);
				linkSearchResult.IconCode = (int)LinkDataService.GetIconForLink(apiLink.SourceLink.LinkDefinitionEnd);
				return linkSearchResult;
			}

			NamedObject row = null;
			// A row found by the search is reported through its owning object. If that owner is a
			// link, the link result is returned and the row information is dropped.
			if (apiPropertyOwner is ITablePropertyRow apiPropertyRow)
			{
				apiPropertyOwner = apiPropertyRow.Owner;
				if (apiPropertyOwner is ILinkInstance apiLinkInstance)
				{
					var linkSearchResult = PropertySearchResultObjectMapper.ToPropertySearchResultObject(apiLinkInstance);
					linkSearchResult.IconCode = (int)LinkDataService.GetIconForLink(apiLinkInstance.SourceLink.LinkDefinitionEnd);
					return linkSearchResult;
				}

				// The row keeps the definition name of its table value, and a 1-based row number:
				// Position 0 gives ObjectId 1.
				row = new NamedObject
				{
					Name = apiPropertyRow.OwningValue.Definition.Name,
					ObjectId = apiPropertyRow.Position + 1
				};
			}

			var filePath = "";
			if (apiPropertyOwner is IFile apiFile)
			{
				filePath = apiFile.Name + " - ";
				apiPropertyOwner = apiFile.FilesOwner;
			}

			var result = apiPropertyOwner.ToPropertySearchResultObject();
			// The name is overwritten only for owners that expose a name. Otherwise, the name from
			// ToPropertySearchResultObject is kept and the file prefix is lost.
			if (apiPropertyOwner is IAbleToHaveName apiPropertyOwnerWithName)
			{
				result.Name = filePath + apiPropertyOwnerWithName.Name;
			}
			if (row is not null)
			{
				result.TableRow = row;
			}

			result.Path = apiPropertyOwner.GetPath();
			result.MapClassificationInfo(apiPropertyOwner);
			return result;
		}

		/// <summary>
		/// Rebuilds the request as session condition objects and stores them under the current
		/// user's options with the given name and scope. Any existing stored condition with the
		/// same name is replaced.
		/// </summary>
		public async Task SaveSearchConditionsAsync(string name, IIdentifiableObject ownerScope,
			IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values,
			CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			if (ownerScope is null)
			{
				throw DataNotFoundException.PropertyOwner();
			}

			// The helper gets the file manager before any conditions are created from the request
			// values.
			SearchConditionsHelper.SetFileManagerService(_fileManagerService);

			var apiOwnerScope = Session.Objects.Get<IPropertyOwnerScope>(PolynomApiExtensions.CreateApiIdentifier(ownerScope.ObjectId, ownerScope.TypeId)) ??
			                    throw DataNotFoundException.PropertyOwnerScope();

			var apiConditions = new List<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICondition>();
			var mappedCondition = ComplexConditionRequestMapper.ToComplexCondition(requestCondition);
			// Each group of the mapped condition is optional. A null group adds nothing.
			if (mappedCondition.SimpleConditions != null)
			{
				foreach (var simpleCondition in mappedCondition.SimpleConditions)
				{
					var apiCondition = SearchConditionsHelper.CreateSimpleCondition(Session, simpleCondition, values, true);
					apiCondition.Enabled = simpleCondition.Enabled;
					apiConditions.Add(apiCondition);
				}
			}

			if (mappedCondition.ComplexConditions != null)
			{
				foreach (var nestedCondition in mappedCondition.ComplexConditions)
				{
					var apiSimpleConditions = new List<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISimpleCondition>();
					if (nestedCondition.SimpleConditions != null)
					{
						foreach (var simpleCondition in nestedCondition.SimpleConditions)
						{
							// The fourth argument here is false, while the top-level simple
							// conditions pass true.
							Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISimpleCondition apiSimpleCondition = SearchConditionsHelper.CreateSimpleCondition(Session, simpleCondition, values, false);
							// A null simple condition inside a nested group falls back to
							// disabled.
							apiSimpleCondition.Enabled = simpleCondition?.Enabled ?? false;
							apiSimpleConditions.Add(apiSimpleCondition);
						}
					}

					// Nested groups are always combined with And, whatever their own settings.
					// Only the outer condition uses the requested intersection type.
					var complexCondition = Session.Objects.CreateComplexCondition(Welletec.Polynom.Wrapper.FullMdm.Enums.IntersectionType.And, apiSimpleConditions, null, ObjectStorageType.Package);
					complexCondition.Enabled = nestedCondition.Enabled;
					apiConditions.Add(complexCondition);
				}
			}

			if (mappedCondition.PropValueConditions != null)
			{
				foreach (var compatibilityCondition in mappedCondition.PropValueConditions)
				{
					var apiCondition = SearchConditionsHelper.CreatePropValueCompatibilityCondition(Session, compatibilityCondition, values, true);
					apiCondition.Enabled = compatibilityCondition.Enabled;
					apiConditions.Add(apiCondition);
				}
			}

			if (mappedCondition.ElementConditions != null)
			{
				foreach (var compatibilityCondition in mappedCondition.ElementConditions)
				{
					var apiCondition = SearchConditionsHelper.CreateElementCompatibilityCondition(Session, compatibilityCondition, true);
					apiCondition.Enabled = compatibilityCondition.Enabled;
					apiConditions.Add(apiCondition);
				}
			}

			// The mapped intersection type is cast numerically to the wrapper enum.
			var apiComplexCondition = Session.Objects.CreateComplexCondition((Welletec.Polynom.Wrapper.FullMdm.Enums.IntersectionType)mappedCondition.IntersectionType, apiConditions, null, ObjectStorageType.Package);

			var optionsScope = Session.SecurityManager.CurrentUser.Options;

			// Deleting the old condition and creating the new one happen in one transaction. On
			// any exception both are rolled back and the error is rethrown.
			using var transaction = Session.Objects.StartTransaction();
			{
				try
				{
					// Matches by exact, case-sensitive name. If several conditions share the name,
					// only the first found is deleted.
					var oldStoreCondition = (await GetStoredConditionsListAsync(cancellationToken)).Find(storedCondition => storedCondition.Name == name);
					if (oldStoreCondition is not null)
					{
						Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStoredCondition>(PolynomApiExtensions.CreateApiIdentifier(oldStoreCondition.ObjectId, oldStoreCondition.TypeId)).Delete();
					}

					optionsScope.CreateStoredCondition(name, apiComplexCondition, apiOwnerScope);

					transaction.Commit();
				}
				catch (Exception)
				{
					transaction.Rollback();
					throw;
				}
			}
		}

		/// <summary>
		/// Lists the current user's stored conditions as named objects, in the order the options
		/// return them.
		/// </summary>
		public async Task<List<INamedObject>> GetStoredConditionsListAsync(CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var storedConditions = new List<INamedObject>();
			foreach (var apiStoredCondition in Session.SecurityManager.CurrentUser.Options.StoredConditions)
			{
				var storedCondition = apiStoredCondition.ToNamedObject();
				storedConditions.Add(storedCondition);
			}

			return storedConditions;
		}

		/// <summary>
		/// Loads a stored condition by identifier and throws when it does not resolve. Afterwards,
		/// it makes the file manager fetch each image value that has both a value and a body.
		/// </summary>
		public async Task<Welletec.Polynom.Web.Api.Client.Interfaces.IStoredCondition> GetStoredConditionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var apiStoredCondition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStoredCondition>(PolynomApiExtensions.CreateApiIdentifier(request.ObjectId, request.TypeId));
			if (apiStoredCondition is null)
				throw new DataNotFoundException();
			
			var storedCondition = StoredConditionMapper.ToStoredCondition(apiStoredCondition);
			// With no image property values, the mapped condition is returned without touching the
			// file manager.
			if (storedCondition.Values.ImageProperties.Value is null)
				return storedCondition;

			foreach (var imageValue in storedCondition.Values.ImageProperties.Value)
			{
				if (imageValue.Value is not null && imageValue.Body is not null)
					await _fileManagerService.GetDownloadExistFileNameAsync(imageValue.Value, imageValue.Body, cancellationToken);
			};

			return storedCondition;
		}

		/// <summary>
		/// Resolves the stored condition first, so a missing one throws before any transaction
		/// starts. The delete runs through DataService.BackgroundTransaction.
		/// </summary>
		public async Task DeleteStoredConditionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var apiStoredCondition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStoredCondition>(PolynomApiExtensions.CreateApiIdentifier(request.ObjectId, request.TypeId));
			if (apiStoredCondition is null)
				throw new DataNotFoundException();

			DataService.BackgroundTransaction(Session, () => apiStoredCondition.Delete(), cancellationToken);
		}

		/// <summary>
		/// Searches the scope with object id 1 for results that match one element compatibility
		/// condition, built from the element id and the link definition end id. Empty property
		/// values are used.
		/// </summary>
		public async Task<IPaginatedList<IPropertySearchResultObject>> GetCompabilityElementsAsync(int elementId, int linkDefinitionEndId, int pageNumber, int pageSize, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var apiOwnerScope = Session.Objects.Get<IPropertyOwnerScope>(1.CreateApiIdentifier(IdentifiableObjectType.PropertyOwnerSearchArea));

				var requestCondition = new ComplexCondition()
				{
					ElementConditions = new List<Welletec.Polynom.Web.Api.Client.Interfaces.ICompatibilityConditionForElement>(1)
					{
						new CompatibilityConditionForElement()
						{
							Element = new NamedObject { TypeId = IdentifiableObjectType.Element, ObjectId = elementId },
							LinkDefinitionEnd = new LinkDefinitionEnd() { ObjectId = linkDefinitionEndId, TypeId = IdentifiableObjectType.LinkDefinitionEnd }
						}
					}
				}; 

			// ProcessSearch finishes synchronously, so .Result returns without waiting. The call
			// shares and overwrites the same pagination cache as the other searches.
			return ProcessSearch(apiOwnerScope, requestCondition, new AblePropertyValuesRequest(), pageNumber, pageSize, false, cancellationToken).Result;
		}
	}
}
