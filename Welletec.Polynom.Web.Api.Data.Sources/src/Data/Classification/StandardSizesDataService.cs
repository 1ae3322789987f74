/*
 * Serves standard sizes linked to an assortment, and builds and reads back the designation formula
 * that names them. GetByAssortment filters and sorts the linked sizes, then pages through them
 * with an enumerator and counters kept in instance fields, so a later call can continue from where
 * the previous one stopped. CreateTemplateAsync and UpdateTemplateAsync add property sources to a
 * concept and call EnsureFormulaStandardSize, which writes a formula body and its parameters
 * through GenerateBodyFormula. GetTemplateAsync and FillDefaultMeasureUnits parse that body text
 * back into prefixes and units, so they depend on the exact text layout GenerateBodyFormula
 * produces.
 */
using System.Globalization;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using System.Threading;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using PropertyDefinitionBaseMapper = Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.PropertyDefinitionBaseMapper;
using DataStrings = Welletec.Polynom.Web.Localization.Resources.DataStrings;
using IElement = Welletec.Polynom.Web.Api.Client.Interfaces.IElement;
using ApiElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IContract = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract;
using IFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;
using ILinkable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertySource;
using IDoublePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using IMeasureUnit = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit;
using Applicability = Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability;
using PropertyType = Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyType;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <inheritdoc cref="IStandardSizesDataService" />
public class StandardSizesDataService : DataService<IIdentifiableObject>, IStandardSizesDataService
{
    private readonly IElementDataService _elementDataService;
    private readonly ILinkInstanceDataService _linkInstanceDataService;
    private readonly IMaterialsLocalizationDataService _materialsLocalizationDataService;
    /// <summary>
    /// Name constants are matched exactly against object names. CreateTemplateAsync, GetPathAsync
    /// and GetDefinedDimensionsAsync use them, while UpdateTemplateAsync uses the localized names
    /// resolved in FillLocalizedParameters instead.
    /// </summary>
    private const string MaterialsAndSortamentsName = "Материалы и Сортаменты";
    private const string SizesName = "Типоразмеры";
    private const string AssortmentPropertiesName = "Свойства сортаментов";
    private const string DefinitionSizesName = "Определяемые размеры";
    /// <summary>
    /// Formula names are this prefix followed by the owner group's name, so each assortment group
    /// gets its own formula in the shared formula group.
    /// </summary>
    private const string StandardSizeDesignation = $"Обозначение типоразмера ";
    private const string FormulaGroupDesignationTyposizeName = "Обозначения типоразмеров";
    private const string ClassificationItemCode = "@ClassificationItem";
    private const string NameCode = "@Name";
    private const string FuncStringTrimStartName = "StringTrimStart";
    private const string TyposizeConceptCode = "c:RequirementConcept::c:TyposizeConcept";
    private const string DimensionName = ". Размерность.";
    /// <summary>
    /// The same link definition end is read by GetByAssortment and written by CreateAsync, so sizes
    /// created here show up in that listing.
    /// </summary>
    private const string StandardsizeAssortmentLinkDefEndCode = "ld:SizeSortLinkCode::lde:Source";
    /// <summary>
    /// Paging cache shared by GetByAssortment and ProcessStandardSizes. It holds the count of sizes
    /// already accepted, the parameters of the last query, and the enumerator positioned inside its
    /// result list. The cache lives as long as this instance.
    /// </summary>
    private int _currentItemStandardSizes;
    private int _assortmentIdStandardSizes;
    private Optional<bool> _onlyWithAssortmentsStandardSizes;
    private FilterMode _filterModeStandardSizes;
    private string? _localizedMaterialsAndSortamentsReferenceName;
    private string? _localizedDimensionsCatalogName;
    private string _filterStringStandardSizes = string.Empty;
    /// <summary>
    /// Starts as an empty enumerator so ProcessStandardSizes can read Current before any query has
    /// built a list.
    /// </summary>
    private IEnumerator<ILinkable> _standardSizesEnumerator = new List<ILinkable>().GetEnumerator();
    private ILogger<StandardSizesDataService> Logger { get; }
    /// <summary>
    /// Read on every call, so a change to the current user's option takes effect on the next
    /// processed item.
    /// </summary>
    private bool ViewApplicableOnly => Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
    private readonly char _bracketBegin = '[';
    private readonly char _bracketEnd = ']';
    /// <summary>
    /// After spaces are stripped, GenerateBodyFormula's separator "\n+\n" followed by "if(" becomes
    /// "\n+\nif(". Splitting on this text yields one segment per designation term.
    /// </summary>
    private readonly string _paramsSplit = "+\nif(";

    public StandardSizesDataService(
        ILogger<StandardSizesDataService> logger,
        ISession session,
        IElementDataService elementDataService,
        ILinkInstanceDataService linkInstanceDataService,
        IMaterialsLocalizationDataService materialsLocalizationDataService)
        : base(session)
    {
        Logger = logger;
        _elementDataService = elementDataService;
        _linkInstanceDataService = linkInstanceDataService;
        _materialsLocalizationDataService = materialsLocalizationDataService;
        // Localized reference and catalog names are resolved once, at construction, and are not
        // refreshed later.
        FillLocalizedParameters();
    }

    /// <inheritdoc />
    public async Task<IPaginatedList<IElement>> GetByAssortment(IGetStandardSizeRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var result = new List<IElement>();
        // A missing assortment throws. A missing link definition end or a missing link on the
        // assortment instead returns an empty page.
        var apiAssortment = Session.Objects.Get<ApiElement>(request.Assortment.ToApiIdentifier())
                            ?? throw DataNotFoundException.Element();

        var apiStandardsizeAssortmentDef = Session.Objects.Get<ILinkDefinitionEnd>(StandardsizeAssortmentLinkDefEndCode);
        var link = apiStandardsizeAssortmentDef == null ? null : apiAssortment.GetLink(apiStandardsizeAssortmentDef);
        if (link == null)
        {
            return new PaginatedList<IElement>();
        }

        var tempList = new List<ILinkable>();
        // The cached enumerator is reused only when paging is requested, the page is not the
        // first, and the accepted count equals (PageNumber-1)*PageSize+1. For example, page 3 of
        // size 10 needs a count of 21. The comparisons below also require the filter string,
        // assortment, assortment-instance flag and filter mode to match the cached values. If any
        // of these fail, the list is rebuilt.
        var getLink = (request.PageNumber != 0 || request.PageSize != 0) && (request.PageNumber != 1 && _currentItemStandardSizes == ((request.PageNumber - 1) * request.PageSize) + 1);
        // An empty request filter matches only an empty cached filter. Otherwise the two strings
        // must be exactly equal.
        var filterString = string.IsNullOrEmpty(request.Filter.FilterString) ? string.IsNullOrEmpty(request.Filter.FilterString) && string.IsNullOrEmpty(_filterStringStandardSizes) : request.Filter.FilterString.Equals(_filterStringStandardSizes);
        var assortmentId = _assortmentIdStandardSizes == request.Assortment.ObjectId;
        var onlyWithAssortments = _onlyWithAssortmentsStandardSizes.Equals(request.Filter.HasAssortmentInstances);
        var filterMode = _filterModeStandardSizes == request.Filter.FilterMode;
        if (!getLink || !filterString || !assortmentId || !onlyWithAssortments || !filterMode)

        {
            // When HasAssortmentInstances is set, sizes are filtered by whether they share a
            // linked sortament with the request's material. If no material is given or either link
            // definition end is missing, tempList stays empty and the page is empty.
            if (request.Filter.HasAssortmentInstances.HasValue)
            {
                var apiSizeSortLinkDef = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExSortSizeLinkCode::lde:Source");
                var apiExSortMatLinkDef = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExSortMatLinkCode::lde:Destination");
                if (request.Filter.Material != null)
                {
                    var apiMaterial = Session.Objects.Get<ApiElement>(request.Filter.Material.ToApiIdentifier())
                                      ?? throw DataNotFoundException.Element();
                    if (apiSizeSortLinkDef != null && apiExSortMatLinkDef != null)
                    {
                        foreach (var apiStandrSize in link.LinkedItems)
                        {
                            var linkSortSize = apiStandrSize.GetLink(apiSizeSortLinkDef);
                            if (linkSortSize == null || !linkSortSize.LinkedItems.Select(apiS => apiS == apiStandrSize)
                                    .Any())
                            {
                                // A size with no sortament link counts as having no instances, so
                                // it is kept only when the filter asks for sizes without them.
                                if (request.Filter.HasAssortmentInstances.Value == false)
                                {
                                    tempList.Add(apiStandrSize);
                                }

                                continue;
                            }


                            // The material's links through the opposite end of the
                            // sortament–material definition. When the material has no such link,
                            // the size is dropped whichever way the flag is set.
                            var linkMatSort = apiExSortMatLinkDef.OtherEnd?.GetLink(apiMaterial);
                            if (linkMatSort != null)
                            {
                                // A non-empty intersection means some element is linked both to
                                // this size and to the material.
                                var linked = linkSortSize.Intersect(linkMatSort)
                                    .GetEnumerable<ApiElement>().Any();

                                // Keeps linked sizes when the flag is true and unlinked sizes when
                                // it is false.
                                if (request.Filter.HasAssortmentInstances.Value == true ? linked : !linked)
                                {
                                    tempList.Add(apiStandrSize);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without the assortment-instance filter, every linked item is a candidate. Name
                // filtering happens later, in ProcessStandardSizes.
                tempList = link.LinkedItems.ToList();
            }

            try
            {
                var stringAsNumberComparator = new StringAsNumberComparator();
                tempList.Sort(stringAsNumberComparator);
            }
            catch (Exception)
            {
            }

            // Stores the query parameters that the reuse check above compares on the next call.
            _filterStringStandardSizes = request.Filter.FilterString;
            _assortmentIdStandardSizes = request.Assortment.ObjectId;
            if (request.Filter.HasAssortmentInstances.HasValue)
            {
                // When the request leaves the flag unset, the previously cached value is kept.
                _onlyWithAssortmentsStandardSizes = request.Filter.HasAssortmentInstances.Value;
            }

            _filterModeStandardSizes = request.Filter.FilterMode;
            _standardSizesEnumerator = tempList.GetEnumerator();
            _currentItemStandardSizes = 0;
            // The first MoveNext positions the enumerator on the first item. The loop then
            // skips pageSize*(pageNumber-1) matching items. For example, page 3 of size 10 skips 20
            // matching items and leaves the next item as Current. Skipped items are counted after
            // name filtering.
            _standardSizesEnumerator.MoveNext();
            // Skipped matches are collected into a list that is then discarded. The point of
            // calling ProcessStandardSizes here is only to advance the accepted count past earlier
            // pages.
            var skippedStandardSizes = new List<IElement>();
            while (_currentItemStandardSizes < request.PageSize * (request.PageNumber - 1))
            {
                ProcessStandardSizes(skippedStandardSizes, Thread.CurrentThread.CurrentCulture);
                if (!_standardSizesEnumerator.MoveNext())
                {
                    break;
                }
            }
        }

        var currentCulture = Thread.CurrentThread.CurrentCulture;
        // Handles the item the enumerator is already on. After a rebuild this is the first item of
        // the page. On a reused call it is the item peeked at the end of the previous call.
        ProcessStandardSizes(result, currentCulture);
        if (request.PageSize != 0 || request.PageNumber != 0)
        {
            // Stops once PageSize*PageNumber items have been accepted. For example, page 2 of size
            // 10 stops when the count reaches 20, after at most 10 new matches.
            while (_currentItemStandardSizes <= request.PageSize * request.PageNumber - 1 && _standardSizesEnumerator.MoveNext())
            {
                ProcessStandardSizes(result, currentCulture);
            }
        }
        else
        {
            // With both page number and page size zero, every remaining item is processed and
            // returned.
            while (_standardSizesEnumerator.MoveNext())
            {
                ProcessStandardSizes(result, currentCulture);
            }
        }

        // This peek moves past the last processed item, so the enumerator sits on the next
        // unprocessed candidate. True means another candidate exists, not that it will pass the
        // name filter.
        var nextItemExists = _standardSizesEnumerator.MoveNext();


        // The count argument is the number of items on this page.
        return new PaginatedList<IElement>(result, result.Count, request.PageNumber, request.PageSize, nextItemExists);
    }

    /// <inheritdoc />
    public async Task<List<INamedObject>> GetPathAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var apiAssortment = Session.Objects.Get<ApiElement>(request.ToApiIdentifier())
                            ?? throw DataNotFoundException.Element();

        // Walks from the fixed reference to its sizes catalog, then to the group named like the
        // assortment. If any step finds nothing, a null path is passed to PathMapper.Map.
        var apiMaterialsAndSortamentsRef = Session.Objects.AllReferences
            .FirstOrDefault(apiX => apiX.Name == MaterialsAndSortamentsName);
        var apiTyposizesCatalog = apiMaterialsAndSortamentsRef?.Catalogs
            .FirstOrDefault(apiX => apiX.Name == SizesName);
        var apiStandardSizesGroup = apiTyposizesCatalog?.Groups
            .FirstOrDefault(apiX => apiX.Name == apiAssortment.Name);

        var apiStandardSizesGroupPath = apiStandardSizesGroup?.GetPath();
        return PathMapper.Map(apiStandardSizesGroupPath);
    }

    /// <inheritdoc />
    public async Task<List<IPropertyDefinitionBase>> GetDefinedDimensionsAsync(CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        // Descends three levels of property definition groups by exact name. A missing top or
        // middle level throws PropertyDefinitionGroup, and a missing bottom level throws
        // DefinitionSizesGroup.
        var materialsAndSortamentsPropDefGroup = Session.Objects.PropDefCatalog.PropDefGroups.FirstOrDefault(apiX => apiX.Name == MaterialsAndSortamentsName)
                                                 ?? throw DataNotFoundException.PropertyDefinitionGroup();

        var assortmentPropsPropDefGroup = materialsAndSortamentsPropDefGroup.PropDefGroups.FirstOrDefault(apiX => apiX.Name == AssortmentPropertiesName)
                                          ?? throw DataNotFoundException.PropertyDefinitionGroup();

        var definedSizesPropDefGroup = assortmentPropsPropDefGroup.PropDefGroups.FirstOrDefault(apiX => apiX.Name == DefinitionSizesName)
                                       ?? throw DataNotFoundException.DefinitionSizesGroup();

        var definedSizes = new List<IPropertyDefinitionBase>();

        foreach (var apiPropDef in definedSizesPropDefGroup.PropertyDefinitions)
        {
            // Definitions the mapper returns null for are left out of the result.
            var propDefModel = PropertyDefinitionBaseMapper.ToPropertyDefinitionBase(apiPropDef);
            if (propDefModel != null)
            {
                definedSizes.Add(propDefModel);
            }
        }

        // A group that exists but yields no mappable definitions is also reported as not found.
        if (definedSizes.Count == 0)
        {
            throw DataNotFoundException.DefinitionSizes();
        }

        return definedSizes.OrderBy(x => x.Name).ToList();
    }

    /// <inheritdoc />
    public async Task<IStandardsizeDesignationTemplate> CreateTemplateAsync(ICreateStandardsizeTemplateRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return Transaction(Session, () =>
        {
            IStandardsizeDesignationTemplate result = new StandardsizeDesignationTemplate();
            var apiAssortment = Session.Objects.Get<ApiElement>(request.Assortment.ToApiIdentifier())
                                ?? throw DataNotFoundException.Element();
            var materialAndSortamentReference =
                Session.Objects.AllReferences.FirstOrDefault(apiX => apiX.Name == MaterialsAndSortamentsName);
            // Creates a new group named after the assortment inside the sizes catalog. If the
            // reference or catalog is not found, the null-conditional chain makes the group null,
            // and the exception comes only after the concept and its property sources have been
            // created.
            var assortmentGroup = materialAndSortamentReference?.Catalogs
                .FirstOrDefault(apiX => apiX.Name == SizesName)?.CreateGroup(apiAssortment.Name);
            // The new concept is a sub-concept of the typosize concept. It is named from the
            // assortment name plus DimensionName, and one property source is added for each
            // requested definition.
            var apiSortamentConcept = Session.Objects.Get<IConcept>(TyposizeConceptCode)
                .CreateSubConcept($"{apiAssortment.Name}{DimensionName}");
            foreach (var itemAddedPropDef in request.StandardsizeDesignationTemplate)
            {
                var apiPropertyDefinition =
                    Session.Objects.Get<IPropertyDefinition>(itemAddedPropDef.ToApiIdentifier())
                    ?? throw DataNotFoundException.PropertyDefinition();
                apiSortamentConcept.CreatePropertySource(apiPropertyDefinition);
            }

            if (assortmentGroup == null)
            {
                throw DataNotFoundException.ElementGroup();
            }

            // The formula is built and appointed to the group before the concept itself is
            // appointed. The returned template simply echoes the request's properties.
            EnsureFormulaStandardSize(assortmentGroup, apiSortamentConcept, request.StandardsizeDesignationTemplate, request.RemoveLeadingPrefix);
            assortmentGroup.AddAppointedConcept(apiSortamentConcept);
            result.Properties = request.StandardsizeDesignationTemplate;
            return result;
        });
    }

    /// <inheritdoc />
    public async Task<IStandardsizeDesignationTemplate> GetTemplateAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var apiGroup = Session.Objects.Get<IGroup>(request.ToApiIdentifier())
                       ?? throw DataNotFoundException.ElementGroup();
        var apiPropertySources = new List<IPropertySource>();
        var result = new StandardsizeDesignationTemplate();
        // Only the first appointed formula is parsed. A group without a formula gives an empty
        // template.
        var apiAppointedConcepts = apiGroup.AppointedFormulas.FirstOrDefault();
        if (apiAppointedConcepts?.Formula == null)
        {
            return result;
        }

        var apiFormula = apiAppointedConcepts.Formula;
        // Spaces are removed so that the search strings built below, which also have their spaces
        // stripped, can match the body text.
        var formulaBody = apiFormula.Body.Replace(" ", "");
        // System concepts are skipped. The property sources of the remaining concepts are the
        // candidates searched for each formula segment.
        foreach (var apiAppointedConcept in apiGroup.AllAppointedConcepts)
        {
            if (apiAppointedConcept.IsSystemObject())
            {
                continue;
            }

            foreach (var apiPropertySource in apiAppointedConcept.Concept.PropertySources)
            {
                apiPropertySources.Add(apiPropertySource);
            }
        }

        // Each segment becomes one enabled template property, whether or not a parameter is
        // recognised in it.
        foreach (var formulaString in formulaBody.Split(_paramsSplit, StringSplitOptions.None))
        {
            var itemAdded = new StandardsizeTemplateProperties() {IsEnabled = true};
            IPropertyDefinition? foundApiPropDef = null;
            var findContract = string.Empty;

            foreach (var apiPropertySource in apiPropertySources)
            {
                var apiPropertyOwner = apiPropertySource.OwnerContract;
                foundApiPropDef = apiPropertySource.Definition;
                itemAdded.TypeId = (IdentifiableObjectType)foundApiPropDef.ObjectType;
                itemAdded.ObjectId = foundApiPropDef.ObjectId;
                var contractParamName = GetParamName(apiPropertyOwner, foundApiPropDef);
                contractParamName = contractParamName.Replace(" ", "");
                // This text matches only the unit-converted form GenerateBodyFormula writes. For a
                // parameter "Tube:D" with prefix "D=", the stripped segment contains
                // "[Tube:D]),10)),'D='", and the prefix is read up to the next quote.
                findContract = "[" + contractParamName + "]),10)),'";
                if (formulaString.Contains(findContract))
                {
                    break;
                }
            }

            var findContractLength = findContract.Length;

            var indexFindContract = formulaString.IndexOf(findContract, StringComparison.Ordinal);
            if (indexFindContract != -1)
            {
                var prefixWpart = formulaString.Substring(indexFindContract + findContractLength);
                var endIndexPrefix = prefixWpart.IndexOf("'", StringComparison.Ordinal);
                var prefix = prefixWpart.Substring(0, endIndexPrefix);
                itemAdded.Prefix = prefix;
            }

            if (foundApiPropDef is IDoublePropertyDefinition apiTypedPropDef)
            {
                if (indexFindContract != -1)
                {
                    // The unit code is read by position, as the 33 characters starting 36
                    // characters before the match. If no unit of the measure entity has that code,
                    // the basic unit is used.
                    var unitCode = formulaString.Substring(indexFindContract - 36, 33);
                    var apiUnit = apiTypedPropDef.MeasureEntity.Units.
                        FirstOrDefault(apiX => apiX.Code == unitCode);

                    itemAdded.Unit = apiUnit == null
                        ? apiTypedPropDef.MeasureEntity.BasicUnit.ToIdentifiableObject()
                        : apiUnit.ToIdentifiableObject();
                }
                else
                {
                    // When the parameter was not found in unit-converted form, the basic unit is
                    // the default.
                    itemAdded.Unit = apiTypedPropDef.MeasureEntity.BasicUnit.ToIdentifiableObject();
                }
            }

            result.Properties.Add(itemAdded);
        }

        return result;
    }

    /// <inheritdoc />
    public async Task<IPropertyOwnerResponse> GetTemplateWithUnitsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Unlike GetTemplateAsync, this includes system appointed concepts when building the
        // property owner response.
        return await Run(() =>
        {
            var apiGroup = Session.Objects.Get<IGroup>(request.ToApiIdentifier())
                           ?? throw DataNotFoundException.ElementGroup();

            var apiConcepts = new List<IConcept>();

            foreach (var apiAppointedConcept in apiGroup.AllAppointedConcepts)
            {
                apiConcepts.Add(apiAppointedConcept.Concept);
            }

            var result = apiConcepts.ToPropertyOwnerResponse();
            result.AddDefaultNameValue(request.TypeId);
            result.AddEvaluationInfo(apiGroup.AllAppointedFormulas);
            result.MapWriteAccess(Session, apiGroup);
            result.AddAllowedApplicability();

            // Default units are filled only when the group has an appointed formula to parse.
            var formula = apiGroup.AppointedFormulas.FirstOrDefault()?.Formula;
            if (formula != null)
            {
                FillDefaultMeasureUnits(result, formula, apiGroup);
            }

            return result;
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IStandardsizeDesignationTemplate> UpdateTemplateAsync(
        IUpdateStandardSizeTemplateRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return Transaction(Session, () =>
        {
            // Looks up the reference and catalog by the localized names resolved at construction,
            // and throws ElementCatalog if either is missing.
            var apiMaterialsAndSortamentsRef = Session.Objects.AllReferences
                .FirstOrDefault(apiF => apiF.Name == _localizedMaterialsAndSortamentsReferenceName)
                               ?? throw DataNotFoundException.ElementCatalog();
            var apiSizesCatalog = apiMaterialsAndSortamentsRef.Catalogs
                .FirstOrDefault(apiF => apiF.Name == _localizedDimensionsCatalogName)
                               ?? throw DataNotFoundException.ElementCatalog();
            var apiAssortment = Session.Objects.Get<ApiElement>(request.Assortment.ToApiIdentifier());
            var apiAssortmentGroup = apiSizesCatalog.Groups
                .Where(x => x.Name == apiAssortment.Name)
                .ToList()
                .FirstOrDefault();
            if (apiAssortmentGroup == null)
            {
                throw DataNotFoundException.ElementGroup();
            }

            var result = new StandardsizeDesignationTemplate();

            var defaultSortamentName = UiStrings.ClientGOST;
            var defaultSortamentNameOST = UiStrings.ClientOST;
            var defaultSortamentNameDST = UiStrings.ClientTU;
            // Cuts the group name before the first of three UiStrings suffixes, trying them in
            // order. A match at position 0, or no match, keeps the full name. For example, if " Y"
            // is found at position 1 in "X Y", the mark is "X".
            var pos = apiAssortmentGroup.Name.IndexOf(" " + defaultSortamentName, StringComparison.Ordinal);
            if (pos == -1)
            {
                pos = apiAssortmentGroup.Name.IndexOf(" " + defaultSortamentNameOST, StringComparison.Ordinal);
            }

            if (pos == -1)
            {
                pos = apiAssortmentGroup.Name.IndexOf(" " + defaultSortamentNameDST, StringComparison.Ordinal);
            }

            string mark = pos > 0 ? apiAssortmentGroup.Name.Substring(0, pos) : apiAssortmentGroup.Name;

            var dimensionString = UiStrings.ClientDimension;
            var sortamentConceptName = $"{mark}. {dimensionString}.";
            // Looks first for the concept named from the mark and the localized dimension word. If
            // there is none, it falls back to the first concept whose super concept code is
            // "TyposizeConcept", and throws if neither exists.
            var apiSortamentConcept = apiAssortmentGroup.Concepts.FirstOrDefault(apiF =>
                                          apiF.Name == sortamentConceptName)
                                      ?? apiAssortmentGroup.Concepts.FirstOrDefault(apiF =>
                                          apiF.SuperConcept != null && apiF.SuperConcept.Code == "TyposizeConcept")
                                      ?? throw DataNotFoundException.Concept();
            foreach (var item in request.StandardsizeDesignationTemplate)
            {
                var propertyDefinition =
                    Session.Objects.Get<IPropertyDefinition>(item.ToApiIdentifier());
                if (propertyDefinition == null)
                {
                    throw DataNotFoundException.PropertyDefinition();
                }

                // New property sources are added to the existing concept. The concept is already
                // appointed to the group, so it is not appointed again here.
                apiSortamentConcept.CreatePropertySource(propertyDefinition);
            }

            // Regenerates the formula body and parameters from the full requested list.
            EnsureFormulaStandardSize(apiAssortmentGroup, apiSortamentConcept, request.StandardsizeDesignationTemplate, request.RemoveLeadingPrefix);
            result.Properties = request.StandardsizeDesignationTemplate;
            return result;
        });
    }

    /// <inheritdoc />
    public async Task<IElement> CreateAsync(ICreateStandardsizeRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The element is created first. It is then linked to the assortment in a separate call
        // through the same link definition end that GetByAssortment reads.
        var result = await _elementDataService.CreateWithValuesAsync(request.StandartsizeValue, cancellationToken)
            ;
        var apiDef = Session.Objects.Get<ILinkDefinitionEnd>(StandardsizeAssortmentLinkDefEndCode);
        await _linkInstanceDataService.LinkElementsAsync(apiDef.ToIdentifiableObject(), request.Assortment, new List<IIdentifiableObject> {result}, cancellationToken);

        return result;
    }

    /// <summary>
    /// Runs on the enumerator's current item and appends it to queryResult only if it passes every
    /// check. The accepted count increases only when an item is added, so paging counts matching
    /// items rather than raw positions.
    /// </summary>
    private void ProcessStandardSizes(List<IElement> queryResult, CultureInfo currentCulture)
    {
        var standardSize = _standardSizesEnumerator.Current;
        var apiStandardSize = standardSize?.LinkedElement;
        if (apiStandardSize == null)
        {
            return;
        }

        // When the user's option is on, sizes marked Forbidden are excluded.
        if (ViewApplicableOnly && apiStandardSize.Applicability == Applicability.Forbidden)
        {
            return;
        }

        if (!string.IsNullOrEmpty(_filterStringStandardSizes))
        {
            var objectName = apiStandardSize.Name ?? string.Empty;

            var result = false;
            // StartWith and Contains use a case-insensitive search with the caller's culture, and
            // MatchText compares the whole name under the invariant culture. With filter "10",
            // "100x5" passes StartWith, while "M10" passes only Contains. A mode not listed leaves
            // result false, so the item is excluded.
            switch (_filterModeStandardSizes)
            {
                case FilterMode.StartWith:
                    result = currentCulture.CompareInfo.IndexOf(objectName, _filterStringStandardSizes,
                                 CompareOptions.IgnoreCase) == 0;
                    break;
                case FilterMode.Contains:
                    result = currentCulture.CompareInfo.IndexOf(objectName, _filterStringStandardSizes,
                                 CompareOptions.IgnoreCase) >=
                             0;
                    break;
                case FilterMode.MatchText:
                    result = string.Equals(objectName, _filterStringStandardSizes,
                        StringComparison.InvariantCultureIgnoreCase);
                    break;
            }

            if (!result)
            {
                return;
            }
        }

        var standardSizesItem = apiStandardSize.ToElement();
        queryResult.Add(standardSizesItem);
        _currentItemStandardSizes++;
    }

    private void EnsureFormulaStandardSize(IGroup apiOwnerGroup, IConcept apiSortamentConcept,
        List<IStandardsizeTemplateProperties> choosenItemAddedPropDefs, bool isRemoveLeadingPrefix)
    {
        // The formula name is the designation prefix plus the group name.
        var formulaName = string.Format($"{StandardSizeDesignation}" + apiOwnerGroup.Name);
        // Gets or creates the two-level formula group path, so repeated calls reuse the same
        // groups.
        var materialGroup =
            Session.Objects.FormulaCatalog.FormulaGroups.FirstOrDefault(x => x.Name == MaterialsAndSortamentsName) ??
            Session.Objects.FormulaCatalog.CreateFormulaGroup(MaterialsAndSortamentsName);
        var formulaGroup =
                materialGroup.FormulaGroups.FirstOrDefault(x => x.Name == FormulaGroupDesignationTyposizeName) ??
                materialGroup.CreateFormulaGroup(FormulaGroupDesignationTyposizeName);
        var apiFormula = formulaGroup.Formulas.FirstOrDefault(apiX => apiX.Name == formulaName);
        var listFormulaParams = new List<KeyValuePair<string,string>>();
        // Generating the body also fills listFormulaParams with the parameter name and body pairs
        // the formula needs.
        var formulaBody = GenerateBodyFormula(apiSortamentConcept, choosenItemAddedPropDefs, listFormulaParams, isRemoveLeadingPrefix);

        if (apiFormula == null)
        {
            apiFormula = formulaGroup.CreateFormula(formulaName, formulaBody);
        }
        else
        {
            // An existing formula has all its parameters deleted and its body replaced, so only
            // the parameters of the new body are left after EnsureFormulaParameters.
            foreach(var parameter in apiFormula.Parameters)
            {
                parameter.Delete();
            }
            apiFormula.Body = formulaBody;
        }

        EnsureFormulaParameters(apiFormula, listFormulaParams);
        // The formula is appointed to the Name property source of the ClassificationItem
        // sub-concept of the Request concept. If that source is missing or the group refuses the
        // appointment, the formula exists but is not appointed.
        var nameClassificationItemPropertySource = Session.Objects.GetKnownConcept(KnownConceptKind.Request).SubConcepts
            .FirstOrDefault(apiX => apiX.Code == ClassificationItemCode)?
            .ConceptPropertySources.FirstOrDefault(x => x.PropertySource.Definition.Code == NameCode);
        if (nameClassificationItemPropertySource != null && apiOwnerGroup.CanAddAppointedFormula(nameClassificationItemPropertySource, apiFormula))
        {
            apiOwnerGroup.AddAppointedFormula(nameClassificationItemPropertySource, apiFormula);
        }
    }

    /// <summary>
    /// Builds one term per enabled template item whose definition has a property source on the
    /// concept. Disabled items and definitions without a source are skipped. Terms keep the
    /// request's order and are joined with "\n+\n". GetTemplateAsync and FillDefaultMeasureUnits
    /// split and search this exact text, so changing the layout changes what they can read back.
    /// </summary>
    private string GenerateBodyFormula(IConcept apiConcept, List<IStandardsizeTemplateProperties> itemAddedPropDefs, List<KeyValuePair<string, string>> listFormulaParams, bool isRemoveLeadingPrefix)
    {
        var formulaBody = string.Empty;
        List<string> listPrefix = new();
        foreach (var propertyDefinition in itemAddedPropDefs)
        {
            IPropertyDefinition apiPropDef = default!;
            if (propertyDefinition.IsEnabled)
            {
                apiPropDef = Session.Objects.Get<IPropertyDefinition>(propertyDefinition.ToApiIdentifier());
                var propertySource = apiConcept.ConceptPropertySources.FirstOrDefault(x => x.PropertySource.Definition == apiPropDef);
                if (propertySource != null)
                {
                    var apiPropertySource = propertySource.PropertySource;
                    var paramName = GetParamName(apiConcept, apiPropDef);
                    var paramBody = GetParamBody(apiPropDef, apiPropertySource);
                    listFormulaParams.Add(new KeyValuePair<string, string>(paramName, paramBody));

                    // The empty-value sentinel is 0 for integer and double properties and an empty
                    // string otherwise. A term shows only when the value differs from it.
                    var valueDefolt_ = "''";
                    switch (apiPropDef.Type)
                    {
                        case PropertyType.Integer:
                        case PropertyType.Double:
                            valueDefolt_ = "0";
                            break;
                        default:
                            break;
                    }

                    if (!string.IsNullOrEmpty(formulaBody))
                    {
                        formulaBody += "\n"+ "+" + "\n";
                    }

                    formulaBody += $"if([{paramName}]!={valueDefolt_}, StringPrefixSuffix(";
                    if (propertyDefinition.Unit != null)
                    {
                        var unit = Session.Objects.Get<IMeasureUnit>(propertyDefinition.Unit.ToApiIdentifier());
                        // With a unit, the value is converted from the property's own unit to the
                        // chosen unit code and rounded. The closing "),10))" followed by the
                        // prefix argument is the tail that the parsers search for.
                        formulaBody += $"ToString(Round(ConvertUnit(GetPropertyUnit([this], '{apiPropertySource.AbsoluteCode}', ''), " +
                                       $"'{unit?.Code}',\n [{paramName}])," + 10 + "))";
                    }
                    else
                    {
                        formulaBody += $"[{paramName}]";
                    }

                    formulaBody += $", '{propertyDefinition.Prefix}', ''), '')";

                    // Non-empty prefixes are collected in term order for the optional leading
                    // trim.
                    if (!string.IsNullOrEmpty(propertyDefinition.Prefix))
                    {
                        listPrefix.Add(propertyDefinition.Prefix);
                    }
                }
            }
        }

        if (string.IsNullOrEmpty(formulaBody))
        {
            // No terms gives an empty-string formula.
            formulaBody = "''";
        }
        else if (isRemoveLeadingPrefix && listPrefix.Any())
        {
            var listPrefixString = string.Empty;
            foreach (var item in listPrefix)
            {
                if (!string.IsNullOrEmpty(listPrefixString))
                {
                    listPrefixString += ",";
                }

                listPrefixString += "'" + item + "'";
            }
            // Wraps the body so that any of the collected prefixes is trimmed from its start. For
            // prefixes "D" and "L", the argument becomes StringArray('D','L').
            formulaBody = $"{FuncStringTrimStartName}(\n{formulaBody}\n, StringArray({listPrefixString}))";
        }

        return formulaBody;
    }

    private string GetParamName(IConcept apiConcept, IPropertyDefinition apiPropertyDefinition)
    {
        // A parameter is named "Concept:Property". Square brackets become underscores because
        // brackets mark parameter references in the body, so "Tube:D [mm]" becomes "Tube:D _mm_".
        var paramName = $"{apiConcept.Name}:{apiPropertyDefinition.Name}";
        paramName = paramName.Replace('[', '_').Replace(']', '_');
        return paramName;
    }

    private string GetParamBody(IPropertyDefinition apiPropDef, IPropertySource apiPropertySource)
    {
        var defaultValue = "''";
        switch (apiPropDef.Type)
        {
            case PropertyType.Integer:
            case PropertyType.Double:
                defaultValue = "0";
                break;
            default:
                break;
        }

        // The parameter reads the property by its absolute code. The fallback is 0 for numeric
        // types and an empty string otherwise, matching the sentinel used in the body.
        var paramBody = $"GetPropertyValue([this], '{apiPropertySource.AbsoluteCode}', {defaultValue})";
        return paramBody;
    }

    private void EnsureFormulaParameters(IFormula apiFormula, List<KeyValuePair<string, string>> listFormulaParams)
    {
        // Distinct removes pairs that are equal in both name and body. A parameter that already
        // exists by name has its body overwritten, and any other is created.
        foreach (var formulaParam in listFormulaParams.Distinct())
        {
            var paramName = formulaParam.Key;
            var paramBody = formulaParam.Value;
            if (apiFormula.Parameters.Any(x => x.Name == paramName))
            {
                apiFormula.Parameters.First(x => x.Name == paramName).Body = paramBody;
            }
            else
            {
                apiFormula.CreateParameter(paramName, paramBody);
            }
        }
    }


    /// <summary>
    /// Used when parsing, with a property source's owner contract. It must produce the same name as
    /// the IConcept overload or formula segments will not be matched.
    /// </summary>
    private string GetParamName(IContract apiConcept, IPropertyDefinition apiPropertyDefinition)
    {
        var paramName = $"{apiConcept.Name}:{apiPropertyDefinition.Name}";
        paramName = paramName.Replace(_bracketBegin, '_').Replace(_bracketEnd, '_');
        return paramName;
    }

    private void FillLocalizedParameters()
    {
        // Each name is looked up by a translation key, with the DataStrings resource value passed
        // as the fallback argument.
        _localizedMaterialsAndSortamentsReferenceName = _materialsLocalizationDataService.GetTranslateValue("MaterialsAndSortamentsReferenceName", DataStrings.MaterialsAndSortamentsName);
        _localizedDimensionsCatalogName = _materialsLocalizationDataService.GetTranslateValue("DimensionsCatalogName", DataStrings.StandardsizeName);
    }

    private void FillDefaultMeasureUnits(IPropertyOwnerResponse result, IFormula apiFormula, IGroup apiGroup)
    {
        // Uses the same segment split and search text as GetTemplateAsync. It differs only in that
        // it writes the unit onto the response's properties.
        var formulaString = apiFormula.Body.Replace(" ", "");
        var apiPropertySources = new List<IPropertySource>();
        foreach (var item in apiGroup.AllAppointedConcepts)
        {
            if (item.IsSystemObject())
            {
                continue;
            }

            foreach (var apiPropertySource in item.Concept.PropertySources)
            {
                apiPropertySources.Add(apiPropertySource);
            }
        }

        foreach (var itemFormula in formulaString.Split(_paramsSplit, StringSplitOptions.None))
        {
            IPropertyDefinition? foundApiPropDef = null;
            var findContract = string.Empty;

            foreach (var apiPropertySource in apiPropertySources)
            {
                var apiPropertyOwner = apiPropertySource.OwnerContract;
                foundApiPropDef = apiPropertySource.Definition;
                var contractParamName = GetParamName(apiPropertyOwner, foundApiPropDef);
                contractParamName = contractParamName.Replace(" ", "");
                findContract = "[" + contractParamName + "]),10)),'";
                if (itemFormula.Contains(findContract))
                {
                    break;
                }
            }

            if (foundApiPropDef is IDoublePropertyDefinition apiTypedPropDef)
            {
                var indexFindContract = itemFormula.IndexOf(findContract, StringComparison.Ordinal);
                Welletec.Polynom.Web.Api.Client.Interfaces.IMeasureUnit? defaultUnit = null;
                if (indexFindContract != -1)
                {
                    // Reads the unit code by the same position rule as GetTemplateAsync, falling
                    // back to the basic unit when no unit matches.
                    var unitCode = itemFormula.Substring(indexFindContract - 36, 33);

                    var apiUnit = apiTypedPropDef.MeasureEntity.Units
                        .FirstOrDefault(apiX => apiX.Code == unitCode);

                    defaultUnit = apiUnit == null
                        ? apiTypedPropDef.MeasureEntity.BasicUnit.ToMeasureUnit()
                        : apiUnit.ToMeasureUnit();
                }
                else
                {
                    defaultUnit = apiTypedPropDef.MeasureEntity.BasicUnit.ToMeasureUnit();
                }


                // The default unit is set on the first property, across all contracts, whose
                // definition matches, and only that property.
                foreach (var contract in result.AllContracts)
                {
                    var property = contract.Properties.FirstOrDefault(
                        p => p.PropertySource.Definition.ObjectId == foundApiPropDef.ObjectId);
                    if (property != null)
                    {
                        property.DefaultMeasureUnit = defaultUnit;
                        break;
                    }
                }
            }
        }
    }
}
