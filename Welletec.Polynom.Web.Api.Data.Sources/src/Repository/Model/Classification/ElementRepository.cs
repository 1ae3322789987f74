/*
 * Reads and changes classification elements through the session's object model and turns API
 * elements into interface models, mostly through Map or ElementMapper. Reads run inside Run, and
 * changes run inside TransactionAsync on the session. Several methods follow links between
 * elements: material to assortment, assortment to standard size, and the assortment instances
 * shared by a material and a size. They find the link-definition ends by code and return an empty
 * result when a definition or link is missing. GetStandardSizes pages its results by keeping an
 * enumerator, a match counter and the last request's parameters in instance fields.
 * ProcessStandardSizes reads and advances that shared state, so the two must be used together on
 * one repository instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Element;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ApiElement = Welletec.Polynom.Api.IElement;
using IElement = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification.IElement;
using Type = Welletec.Polynom.Web.Api.Data.Interfaces.Enums.IdentifiableObjectType;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification;

/// <summary>
/// Element repository built on LocateableObjectRepository&lt;IElement&gt;, which supplies Session,
/// Run, TransactionAsync and the base lookup helpers used below.
/// </summary>
public class ElementRepository(ILogger<ElementRepository> logger, ISession session) :
    LocateableObjectRepository<IElement>(session),
    IElementRepository
{
    private ILogger<ElementRepository> Logger { get; } = logger;

    /// <summary>
    /// Counts the standard sizes that passed every filter since the enumerator was last rebuilt,
    /// whether they were added to a page or skipped. GetStandardSizes compares it with page
    /// boundaries.
    /// </summary>
    private int _currentItemStandardSizes;

    /// <summary>
    /// Parameters of the request that last rebuilt the standard-size enumerator. A later request is
    /// compared field by field with these, and ProcessStandardSizes reads the filter string and
    /// mode from here, not from the request.
    /// </summary>
    private string _filterStringStandardSizes = string.Empty;

    private int _assortmentIdStandardSizes;

    private bool _onlyWithAssortmentsStandardSizes;

    private int _materialIdStandardSizes;

    private FilterMode _filterModeStandardSizes;

    /// <summary>
    /// Starts over an empty list, so before the first rebuild Current is null and
    /// ProcessStandardSizes returns without adding anything.
    /// </summary>
    private IEnumerator<ILinkable> _standardSizesEnumerator = new List<ILinkable>().GetEnumerator();

    /// <summary>
    /// Read from the current user on every access, so a change to the option affects the next call.
    /// When true, elements whose Applicability is Application are left out by the methods that
    /// check it.
    /// </summary>
    private bool ViewApplicableOnly => Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;

    /// <summary>
    /// Returns null for null input. Otherwise it maps the element, sets IsMaterial when it realizes
    /// the known Materials concept, and sets IsAssortmentInstancesOwner when it realizes that
    /// concept or the concept found by code. Both concepts are looked up again on each call.
    /// </summary>
    private IElement? Map(ApiElement? source)
    {
        if (source == null)
        {
            return null;
        }

        IElement elem = ElementMapper.ToElement(source);
        IConcept materials = Session.Objects.GetKnownConcept(KnownConceptKind.Materials);
        IConcept assortments = Session.Objects.GetByCode<IConcept>("Sortaments");
        elem.IsMaterial = source.Realizes(materials);
        elem.IsAssortmentInstancesOwner = source.Realizes(materials) || source.Realizes(assortments);
        return elem;
    }

    /// <summary>
    /// Builds a property-owner response from the concept of each appointed concept of the group, in
    /// the order AllAppointedConcepts yields them. An unknown group id throws the element-group
    /// not-found exception.
    /// </summary>
    public async Task<IPropertyOwnerResponse> GetTemplateAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            IGroup? elementGroup = Session.Objects.Get<IGroup>(request.ToApiIdentifier());

            if (elementGroup == null)
            {
                throw DataNotFoundException.ElementGroup();
            }

            List<IConcept> concepts = [];

            foreach (IAppointedConcept appointedConcept in elementGroup.AllAppointedConcepts)
            {
                concepts.Add(appointedConcept.Concept);
            }

            return PropertyOwnerResponseMapper.ToPropertyOwnerResponse(concepts.AsQueryable());
        }, cancellationToken);
    }

    /// <summary>
    /// Uses the base identifier lookup with Map and turns a null result into the element not-found
    /// exception.
    /// </summary>
    public override async Task<IElement> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        IElement? result = await GetByIdentifierAsync<ApiElement>(request, Map, cancellationToken);

        return result ?? throw DataNotFoundException.Element();
    }

    /// <summary>
    /// Same as GetByIdAsync, but resolves by uid through the base helper.
    /// </summary>
    public async Task<IElement> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        IElement? result = await GetByUidAsync<ApiElement>(uid, Map, cancellationToken);

        if (result == null)
        {
            throw DataNotFoundException.Element();
        }

        return result;
    }

    /// <summary>
    /// Resolves by location through the base locateable-object helper and throws when nothing is
    /// found or mapped.
    /// </summary>
    public override async Task<IElement> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        IElement? result = await GetLocateableObjectAsync<ApiElement>(location, Map, cancellationToken);

        if (result == null)
        {
            throw DataNotFoundException.Element();
        }

        return result;
    }

    /// <summary>
    /// Maps the group's elements in collection order, leaving out Application elements when
    /// ViewApplicableOnly is set. A missing group throws, and a group with no elements yields an
    /// empty list.
    /// </summary>
    public async Task<List<IElement>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            List<IElement> result = [];

            IGroup? group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());

            if (group is null)
            {
                throw DataNotFoundException.ElementGroup();
            }

            // Handles a null collection as well as an empty one, so the foreach below never runs
            // over null.
            if (group.Elements == null || group.Elements?.Count == 0)
            {
                return result;
            }

            foreach (ApiElement element in group.Elements)
            {
                if (ViewApplicableOnly && element.Applicability == Applicability.Application)
                {
                    continue;
                }

                IElement? mapElement = Map(element);

                if (mapElement is not null)
                {
                    result.Add(mapElement);
                }
            }

            return result;
        }, cancellationToken);
    }

    /// <summary>
    /// Like GetByGroupAsync but for a document, and without the ViewApplicableOnly check, so every
    /// element is mapped.
    /// </summary>
    public async Task<List<IElement>> GetByDocumentAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            List<IElement> result = [];

            IDocument? document = Session.Objects.Get<IDocument>(request.ToApiIdentifier());

            if (document is null)
            {
                throw DataNotFoundException.Document();
            }

            if (document.Elements == null || document.Elements?.Count == 0)
            {
                return result;
            }

            foreach (ApiElement element in document.Elements)
            {
                IElement? mapElement = Map(element);

                if (mapElement is not null)
                {
                    result.Add(mapElement);
                }
            }

            return result;
        }, cancellationToken);
    }

    /// <summary>
    /// Maps every element linked to the viewpoint with no applicability filter. The link and unlink
    /// methods call this to return the viewpoint's state after their transaction.
    /// </summary>
    public async Task<List<IElement>> GetByViewpointAsync(IIdentifiableObject viewpointId, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            List<IElement> result = [];

            IViewpoint? viewpoint = Session.Objects.Get<IViewpoint>(viewpointId.ToApiIdentifier());

            if (viewpoint == null)
            {
                throw DataNotFoundException.Viewpoint();
            }

            foreach (ApiElement element in viewpoint.Elements)
            {
                IElement? mapElement = Map(element);

                if (mapElement is not null)
                {
                    result.Add(mapElement);
                }
            }

            return result;
        }, cancellationToken);
    }

    /// <summary>
    /// Follows the material element's link through the source end found by code and maps each
    /// linked element. It skips empty link slots and, when ViewApplicableOnly is set, Application
    /// elements. The result is then narrowed by name.
    /// </summary>
    public async Task<List<IElement>> GetAssortmentsAsync(IGetAssortmentsRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            List<IElement> result = [];

            ApiElement? element = Session.Objects.Get<ApiElement>(request.Material.ToApiIdentifier());

            if (element == null)
            {
                throw DataNotFoundException.Element();
            }

            // If this definition end or the element's link through it is missing, the result stays
            // empty and no error is thrown.
            ILinkDefinitionEnd? linkDef = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExMatLinkCode::lde:Source");

            ILink? link = null;

            if (linkDef != null)
            {
                link = element.GetLink(linkDef);
            }

            if (link != null)
            {
                foreach (ILinkable linkable in link.LinkedItems)
                {
                    ApiElement? linkedElement = linkable.LinkedElement;

                    if (linkedElement is not null)
                    {
                        if (ViewApplicableOnly && linkedElement.Applicability == Applicability.Application)
                        {
                            continue;
                        }

                        IElement? mapElement = Map(linkedElement);

                        if (mapElement is not null)
                        {
                            result.Add(mapElement);
                        }
                    }
                    
                }
            }

            // The filter is always a case-insensitive substring match in the thread's current
            // culture, whatever FilterMode the request carries. For example, FilterString "ab"
            // keeps a name "XABC" and drops "XBA".
            if (!string.IsNullOrEmpty(request.FilterString) && result.Count > 0)
            {
                List<IElement> filteredResult = [];

                CultureInfo ci = Thread.CurrentThread.CurrentCulture;

                foreach (IElement item in result)
                {
                    if (ci.CompareInfo.IndexOf(item.Name, request.FilterString, CompareOptions.IgnoreCase) >= 0)
                    {
                        filteredResult.Add(item);
                    }
                }

                return filteredResult;
            }

            return result;
        }, cancellationToken);
    }

    /// <summary>
    /// Mirror of GetAssortmentsAsync in the other direction. It starts from the assortment element
    /// and follows the destination end to its materials. There is no ViewApplicableOnly check here,
    /// and the same substring name filter follows.
    /// </summary>
    public async Task<List<IElement>> GetMaterialsAsync(IGetMaterialsRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            List<IElement> result = [];

            ApiElement? element = Session.Objects.Get<ApiElement>(request.Assortment.ToApiIdentifier());

            if (element == null)
            {
                throw DataNotFoundException.Element();
            }

            ILinkDefinitionEnd? linkDef = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExMatLinkCode::lde:Destination");

            ILink? link = null;

            if (linkDef != null)
            {
                link = element.GetLink(linkDef);
            }
            
            if (link != null)
            {
                foreach (ILinkable linkable in link.LinkedItems)
                {
                    ApiElement? linkedElement = linkable.LinkedElement;

                    if (linkedElement is not null)
                    {
                        IElement? mapElement = Map(linkedElement);
                        result.Add(mapElement);
                    }
                }
            }
            
            if (!string.IsNullOrEmpty(request.FilterString) && result.Count > 0)
            {
                List<IElement> filteredResult = [];

                CultureInfo ci = Thread.CurrentThread.CurrentCulture;

                foreach (IElement item in result)
                {
                    if (ci.CompareInfo.IndexOf(item.Name, request.FilterString, CompareOptions.IgnoreCase) >= 0)
                    {
                        filteredResult.Add(item);
                    }
                }

                return filteredResult;
            }

            return result;
        }, cancellationToken);
    }

    /// <summary>
    /// Returns one page of the standard sizes linked to an assortment, after applicability,
    /// optional material and name filters and a numeric-aware sort. When the request does not match
    /// the stored state, the filtered item list is rebuilt and the enumerator is advanced past
    /// earlier pages. PageNumber 0 with PageSize 0 returns everything that remains.
    /// </summary>
    public async Task<IPaginatedList<IElement>> GetStandardSizes(IGetStandardSizesRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            List<IElement> result = [];

            ApiElement? element = Session.Objects.Get<ApiElement>(request.Assortment.ToApiIdentifier());

            if (element == null)
            {
                throw DataNotFoundException.Element();
            }

            ILinkDefinitionEnd? linkDef = Session.Objects.Get<ILinkDefinitionEnd>("ld:SizeSortLinkCode::lde:Source");

            ILink? link = null;

            if (linkDef != null)
            {
                link = element.GetLink(linkDef);
            }

            // No size link on the assortment yields an empty page and leaves the stored paging
            // state untouched.
            if (link is null)
            {
                return new PaginatedList<IElement>();
            }

            List<ILinkable> items = [];

            // Continuing needs paging turned on, a page other than 1, and the counter exactly at
            // the first item of the requested page. For example, PageSize 10 and PageNumber 3 need
            // a counter of 21.
            bool canContinue = (request.PageNumber != 0 || request.PageSize != 0) &&
                               (request.PageNumber != 1 &&
                                _currentItemStandardSizes == ((request.PageNumber - 1) * request.PageSize) + 1);

            // An empty or null filter string on both sides counts as equal. Otherwise the
            // comparison is ordinal and case-sensitive, so "M1" and "m1" force a rebuild.
            bool equalFilterString = string.IsNullOrEmpty(request.FilterString)
                ? string.IsNullOrEmpty(request.FilterString) && string.IsNullOrEmpty(_filterStringStandardSizes)
                : request.FilterString.Equals(_filterStringStandardSizes);

            bool equalAssortmentId = _assortmentIdStandardSizes == request.Assortment.ObjectId;
            bool equalOnlyWithAssortments = _onlyWithAssortmentsStandardSizes == request.OnlyWithAssortments;
            bool equalMaterialId = _materialIdStandardSizes == request.Material.ObjectId;
            bool equalFilterMode = _filterModeStandardSizes == request.FilterMode;

            // Any mismatch rebuilds the item list from the link and starts counting again from
            // zero.
            if (!canContinue || !equalFilterString || !equalAssortmentId || !equalOnlyWithAssortments || !equalMaterialId || !equalFilterMode)
            {
                // Keeps a size only if its link through the first end shares at least one element
                // with the link that the material's element has through the other end of the
                // second definition. This is the same intersection GetAssortmentInstances uses.
                if (request.OnlyWithAssortments)
                {
                    ILinkDefinitionEnd? assortmentsLinkDef = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExSortSizeLinkCode::lde:Source");
                    ILinkDefinitionEnd? materialLinkDef = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExSortMatLinkCode::lde:Destination");
                    ApiElement? materialElement = Session.Objects.Get<ApiElement>(request.Material.ToApiIdentifier());

                    // The material is required only in this branch; without OnlyWithAssortments,
                    // an unknown material id is never looked up.
                    if (materialElement is null)
                    {
                        throw DataNotFoundException.Element();
                    }

                    // If either definition end is missing, or the material has no such link, items
                    // stays empty and the page comes back empty.
                    if (assortmentsLinkDef != null && materialLinkDef != null)
                    {
                        ILink? assortmentMaterialLink = materialLinkDef.OtherEnd?.GetLink(materialElement);

                        if (assortmentMaterialLink is not null)
                        {
                            foreach (ILinkable linkable in link.LinkedItems)
                            {
                                ILink? linkAssortmentSizsMat = linkable.GetLink(assortmentsLinkDef);

                                if (linkAssortmentSizsMat != null)
                                {
                                    int countIntersection = linkAssortmentSizsMat.Intersect(assortmentMaterialLink).GetEnumerable<ApiElement>().Count();
                                    if (countIntersection > 0)
                                    {
                                        items.Add(linkable);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without the assortment restriction, every linked item is taken.
                    items = link.LinkedItems.ToList();
                }

                // Sorts with StringAsNumberComparator. An exception raised by the sort is caught,
                // and the build continues with items as they are.
                try
                {
                    StringAsNumberComparator comparator = new StringAsNumberComparator();

                    items.Sort(comparator);
                }
                catch (Exception)
                {

                }

                // Stores the request's parameters so the next call can compare against them.
                // ProcessStandardSizes filters with these stored values.
                _filterStringStandardSizes = request.FilterString;
                _assortmentIdStandardSizes = request.Assortment.ObjectId;
                _onlyWithAssortmentsStandardSizes = request.OnlyWithAssortments;
                _materialIdStandardSizes = request.Material.ObjectId;
                _filterModeStandardSizes = request.FilterMode;
                _standardSizesEnumerator = items.GetEnumerator();
                _currentItemStandardSizes = 0;

                // Positions the enumerator on the first item, or leaves Current null when items is
                // empty.
                _standardSizesEnumerator.MoveNext();

                // Skips matching items before the requested page. For example, PageSize 10 and
                // PageNumber 3 advance until the counter reaches 20 or the list ends. Skipped
                // items are filtered the same way as page items.
                List<IElement> skippedItems = [];
                CultureInfo skipCulture = Thread.CurrentThread.CurrentCulture;

                // The skipped list is thrown away; only the counter and the enumerator position
                // matter here.
                while (_currentItemStandardSizes < request.PageSize * (request.PageNumber - 1))
                {
                    ProcessStandardSizes(skippedItems, skipCulture);

                    // Stops early when the list ends before the requested page, which leaves the
                    // enumerator past its end and the page empty.
                    if (!_standardSizesEnumerator.MoveNext())
                    {
                        break;
                    }
                }
            }

            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;

            // Handles the item the enumerator currently points to, before any further MoveNext.
            // After a rebuild this is the first candidate for the page.
            ProcessStandardSizes(result, currentCulture);

            // Both values zero means no paging, so every remaining item is read and filtered.
            if (request.PageSize == 0 && request.PageNumber == 0)
            {
                while (_standardSizesEnumerator.MoveNext())
                {
                    ProcessStandardSizes(result, currentCulture);
                }
            }
            else
            {
                // Stops once the counter reaches PageSize × PageNumber. For example, PageSize 10
                // and PageNumber 2 stop at 20 matches, which gives up to 10 items when 10 were
                // skipped.
                while (_currentItemStandardSizes <= request.PageSize * request.PageNumber - 1 &&
                       _standardSizesEnumerator.MoveNext())
                {
                    ProcessStandardSizes(result, currentCulture);
                }
            }

            bool hasNextPage;

            if (_standardSizesEnumerator.MoveNext())
                hasNextPage = true;
            else
                hasNextPage = false;

            // The count passed is the number of items on this page, not a total across all pages.
            return new PaginatedList<IElement>(result, result.Count, request.PageNumber, request.PageSize, hasNextPage);
        }, cancellationToken);
    }

    /// <summary>
    /// Filters and maps the enumerator's Current item into queryResult. Null entries, a missing
    /// linked element, Application elements under ViewApplicableOnly, and names failing the stored
    /// filter return without touching the counter.
    /// </summary>
    private void ProcessStandardSizes(List<IElement> queryResult, CultureInfo currentCulture)
    {
        ILinkable? linkable = _standardSizesEnumerator.Current;

        if (linkable is null)
        {
            return;
        }

        ApiElement? linkedElement = linkable.LinkedElement;

        if (linkedElement is null)
        {
            return;
        }

        if (ViewApplicableOnly && linkedElement.Applicability == Applicability.Application)
        {
            return;
        }

        if (!string.IsNullOrEmpty(_filterStringStandardSizes))
        {
            bool filterResult = false;

            // StartsWith and Contains use the given culture ignoring case, and Equals uses the
            // invariant culture ignoring case. With filter "m1" and name "M10", StartsWith and
            // Contains pass and Equals fails. Any other FilterMode value leaves filterResult
            // false, so every item is rejected while a filter string is set.
            switch (_filterModeStandardSizes)
            {
                case FilterMode.StartsWith:
                    filterResult = currentCulture.CompareInfo.IndexOf(linkedElement.Name, _filterStringStandardSizes, CompareOptions.IgnoreCase) == 0;
                    break;
                case FilterMode.Contains:
                    filterResult = currentCulture.CompareInfo.IndexOf(linkedElement.Name, _filterStringStandardSizes, CompareOptions.IgnoreCase) >= 0;
                    break;
                case FilterMode.Equals:
                    filterResult = string.Equals(linkedElement.Name, _filterStringStandardSizes, StringComparison.InvariantCultureIgnoreCase);
                    break;
            }

            if (!filterResult)
            {
                return;
            }
        }

        // Maps with ElementMapper.ToElement directly, without Map's concept checks.
        IElement? item = ElementMapper.ToElement(linkedElement);
        queryResult.Add(item);

        // Only items that were added are counted, so page boundaries are measured in matching
        // items, not in raw links.
        _currentItemStandardSizes++;
    }

    /// <summary>
    /// Fills the assortment's designation fields from the element. The prefix defaults to the
    /// element name and is replaced from a string template property when that template contains
    /// "$d".
    /// </summary>
    private void ParseDesignation(IAssortment assortment, ApiElement element)
    {
        if (!element.IsValid())
        {
            assortment.HasParts = false;
        }

        assortment.DesignationPrefix = element.Name;

        IPropertyValue? templateProp = element.GetPropertyValue("c:@Integration::pd:@Designation_k3d");

        if (templateProp is IStringPropertyValue stringPropertyValue)
        {
            string designationTemplate = stringPropertyValue.Value;

            if (!string.IsNullOrEmpty(designationTemplate))
            {
                int delimIx = designationTemplate.IndexOf("$d", StringComparison.Ordinal);

                if (delimIx > -1)
                {
                    // For the template "AB$dX;Y;Z", the prefix becomes "AB" and the rest, "X;Y;Z",
                    // gives upper "X", lower "Y" and postfix "Z".
                    assortment.DesignationPrefix = designationTemplate[..delimIx];
                    // The text after "$d" is split into parts separated by ';' or '$'. Missing
                    // parts are left unassigned.
                    string[] suffixes = designationTemplate.Remove(0, delimIx + 2).Split(';', '$');
                    assortment.DesignationUpperPart = suffixes[0];
                    if (suffixes.Length > 1)
                    {
                        assortment.DesignationLowerPart = suffixes[1];
                    }
                    if (suffixes.Length > 2)
                    {
                        assortment.DesignationPostfix = suffixes[2];
                    }
                }
            }
        }

        // The final HasParts depends only on the upper part as it stands after parsing. A template
        // ending in "$d" gives an empty upper part and therefore false.
        assortment.HasParts = !string.IsNullOrEmpty(assortment.DesignationUpperPart);
    }

    /// <summary>
    /// Finds the elements reachable both from the standard size through one link-definition end and
    /// from the material through the other end of a second definition. It takes their intersection,
    /// skips Application elements under ViewApplicableOnly, and maps each one with its parsed
    /// designation.
    /// </summary>
    public async Task<List<IAssortment>> GetAssortmentInstances(IGetAssortmentInstancesRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            ApiElement? material = Session.Objects.Get<ApiElement>(request.Material.ToApiIdentifier());

            if (material == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            ApiElement? standardSize = Session.Objects.Get<ApiElement>(request.StandardSize.ToApiIdentifier());

            if (standardSize == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            ILinkDefinitionEnd? linkDefSource = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExSortSizeLinkCode::lde:Source");
            ILinkDefinitionEnd? linkDefDestination = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExSortMatLinkCode::lde:Destination");
            ILink? linkStandardElement = null;
            ILink? linkMaterialElement = null;

            if (linkDefSource is not null)
            {
                linkStandardElement = standardSize.GetLink(linkDefSource);
            }

            if (linkDefDestination is not null)
            {
                linkMaterialElement = linkDefDestination.OtherEnd?.GetLink(material);
            }

            List<IAssortment> assortments = [];

            // A missing definition end or a missing link on either side returns an empty list
            // instead of throwing.
            if (linkStandardElement is null || linkMaterialElement is null)
            {
                return assortments;
            }

            var sourceDest = linkMaterialElement;
            var sourceSource = linkStandardElement;

            foreach (ApiElement element in sourceSource.Intersect(sourceDest).GetEnumerable<ApiElement>())
            {
                if (ViewApplicableOnly && element.Applicability == Applicability.Application)
                {
                    continue;
                }

                IAssortment assortment = AssortmentMapper.ToAssortment(element);

                ParseDesignation(assortment, element);

                assortments.Add(assortment);
            }

            return assortments;
        }, cancellationToken);
    }

    /// <summary>
    /// Creates the element under the parent group inside a transaction. It then reloads it through
    /// GetByIdAsync, so the returned model goes through Map and carries the material and assortment
    /// flags.
    /// </summary>
    public async Task<IElement> CreateAsync(ICreateElementRequest request, CancellationToken cancellationToken = default)
    {
        return await TransactionAsync(Session, async () =>
        {
            IGroup? group = Session.Objects.Get<IGroup>(request.ParentGroup.ToApiIdentifier());

            if (group is null)
            {
                throw DataNotFoundException.ElementGroup();
            }

            ApiElement elem = group.CreateElement(request.Name);

            return await GetByIdAsync(elem.ToGetByIdRequest(), cancellationToken);

        }, cancellationToken);
    }

    /// <summary>
    /// Changes only the name, and only when the request carries a value for it. The result is
    /// mapped with ElementMapper.ToElement, not Map.
    /// </summary>
    public async Task<IElement> UpdateAsync(IUpdateElementRequest request, CancellationToken cancellationToken)
    {
        return await TransactionAsync(Session, () =>
        {
            ApiElement? elem = Session.Objects.Get<ApiElement>(request.ToApiIdentifier());

            if (elem is null)
            {
                throw DataNotFoundException.Document();
            }

            if (request.Name.HasValue)
            {
                elem.Name = request.Name.Value;
            }

            return ElementMapper.ToElement(elem);
        }, cancellationToken);
    }

    /// <summary>
    /// Before deleting the element, deletes every viewpoint of the element that reports an element
    /// count of zero or less. The full viewpoint list is taken with a range from 0 to
    /// Int32.MaxValue.
    /// </summary>
    private void DeleteElement(ISession session, IIdentifiableObject identifier)
    {
        ApiElement? elem = Session.Objects.Get<ApiElement>(identifier.ToApiIdentifier());

        if (elem is null)
        {
            throw DataNotFoundException.Element();
        }

        IReadOnlyList<IViewpoint> viewpoints = elem.Viewpoints.GetRange(0, Int32.MaxValue);

        if (viewpoints is not null && viewpoints.Count > 0)
        {
            foreach (IViewpoint viewpoint in viewpoints)
            {
                if (viewpoint.Elements.Count <= 0)
                {
                    viewpoint.Delete();
                }
            }
        }

        elem.Delete();
    }

    /// <summary>
    /// Deletes one element inside its own transaction.
    /// </summary>
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken)
    {
        await TransactionAsync(Session, () =>
        {
            DeleteElement(Session, request);

        }, cancellationToken);
    }

    /// <summary>
    /// Deletes all listed elements inside one transaction. The first identifier that cannot be
    /// found throws and stops the loop, so later identifiers are not processed.
    /// </summary>
    public async Task DeleteManyAsync(IDeleteManyRequest request, CancellationToken cancellationToken)
    {
        await TransactionAsync(Session, () =>
        {
            foreach (IIdentifiableObject identifiableElement in request.Identifiers)
            {
                DeleteElement(Session, identifiableElement);
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Resolves the element by location and the link definition by code. It then returns the
    /// default location of each item in the element's first link whose end belongs to that
    /// definition, from either end.
    /// </summary>
    public async Task<List<string>> GetLinkedElementsLocationsAsync(IGetLinkedElementsLocationsRequest request,
        CancellationToken cancellationToken)
    {
        return await Run(() =>
        {
            ApiElement? element = Session.Objects.Locate(request.ElementLocation) as ApiElement;

            if (element == null)
            {
                throw DataNotFoundException.Element();
            }

            ILinkDefinition? apiLinkDef = Session.Objects.GetByCode<ILinkDefinition>(request.LinkDefCode);

            if (apiLinkDef == null)
            {
                throw DataNotFoundException.LinkDefinition();
            }

            ILink? link = element.Links.FirstOrDefault(c => c.LinkDefinitionEnd.Definition == apiLinkDef);

            if (link != null)
            {
                IApiReadOnlyCollection<ILinkable> linkedItems = link.LinkedItems;
                return linkedItems.Select(c => c.LinkedElement.GetDefaultLocation()).ToList();
            }

            // Having the definition but no link to it on the element is also reported as not
            // found, through the parameterless exception.
            throw new DataNotFoundException();
        }, cancellationToken);
    }

    /// <summary>
    /// Links each requested element to the viewpoint inside one transaction, then returns the
    /// viewpoint's full element list read after the transaction.
    /// </summary>
    public async Task<List<IElement>> LinkElementsToViewpointAsync(ILinkElementsToViewpointRequest request, CancellationToken cancellationToken)
    {
        await TransactionAsync(Session, () =>
        {
            IViewpoint? viewpoint = Session.Objects.Get<IViewpoint>(request.Viewpoint.ToApiIdentifier());

            if (viewpoint == null)
            {
                throw DataNotFoundException.Viewpoint();
            }

            foreach (IIdentifiableObject elem in request.Elements)
            {
                ApiElement? element = null;

                // Plain element ids are fetched directly. A mapped multi-catalog item is resolved
                // to the element that owns its group properties, and that item's own write access
                // is checked first.
                if (elem.TypeId == Type.Element)
                {
                    element = Session.Objects.Get<ApiElement>(elem.ToApiIdentifier());
                }
                else if (elem.TypeId == Type.MappedMultiCatalogItem)
                {
                    IMultiCatalogedItem? multiCatalogedItem =
                        Session.Objects.Get<IMultiCatalogedItem>(elem.ToApiIdentifier());

                    if (multiCatalogedItem == null)
                    {
                        throw DataNotFoundException.Element();
                    }

                    if (!multiCatalogedItem.WriteAccess)
                    {
                        throw new AccessDeniedException();
                    }

                    element = multiCatalogedItem.GroupPropertyOwner as ApiElement;
                }

                // Covers every other TypeId, a lookup that found nothing, and a group property
                // owner that is not an element.
                if (element == null)
                {
                    throw DataNotFoundException.Element();
                }

                // Write access is checked on the resolved element itself. A denial stops the loop
                // and throws for the remaining elements too.
                if (!element.WriteAccess)
                {
                    throw new AccessDeniedException();
                }

                viewpoint.LinkElement(element);
            }
        }, cancellationToken);

        return await GetByViewpointAsync(request.Viewpoint, cancellationToken);
    }

    /// <summary>
    /// Unlinks each requested element from the viewpoint inside one transaction, without a
    /// write-access check, and returns the viewpoint's element list read afterwards.
    /// </summary>
    public async Task<List<IElement>> UnlinkElementFromViewpointAsync(IUnlinkElementsFromViewpointRequest request,
        CancellationToken cancellationToken)
    {
        await TransactionAsync(Session, () =>
        {
            IViewpoint? viewpoint = Session.Objects.Get<IViewpoint>(request.Viewpoint.ToApiIdentifier());

            if (viewpoint == null)
            {
                throw DataNotFoundException.Viewpoint();
            }

            foreach (IIdentifiableObject elem in request.Elements)
            {
                ApiElement? element = Session.Objects.Get<ApiElement>(elem.ToApiIdentifier());

                if (element == null)
                {
                    throw DataNotFoundException.Element();
                }

                viewpoint.UnlinkElement(element);
            }
        }, cancellationToken);

        return await GetByViewpointAsync(request.Viewpoint, cancellationToken);
    }
}
