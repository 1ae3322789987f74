/*
 * Finds elements whose display name equals a source element's name inside a search area, then
 * merges or removes such duplicates. The search resolves the area and source, finds the
 * display-name property source on the element concept, builds an equality condition, intersects it
 * with the area and maps each element hit to an item that starts checked. Replace and join need
 * exactly one item flagged original, since Single throws otherwise. They act on the checked
 * non-original items and copy their locations onto the original before deleting them. Join also
 * copies chosen property values, documents, links and viewpoints. The _viewApplicableOnly field
 * carries a per-search user option from the search entry point into result mapping.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IConceptPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using IPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertySource;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using IStringPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyDefinition;
using IViewpoint = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint;
using Applicability = Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data;

public class DuplicateDataService : DataService<IIdentifiableObject>, IDuplicateDataService
{
    /// <summary>
    /// Overwritten at the start of every duplicate search from the current user's options and read
    /// later by GetSearchDuplicateItems to drop Forbidden elements.
    /// </summary>
    private bool _viewApplicableOnly;


    public IPropertyDataService PropertyDataService { get; }

    public DuplicateDataService(ILogger<IDuplicateDataService> logger, ISession session, IPropertyDataService propertyDataService) : base(session)
    {
        PropertyDataService = propertyDataService;
    }

    /// <summary>
    /// Returns one item per element in the area whose display name equals the source's Name, the
    /// source included when it lies in the area. Throws DataNotFoundException when the area or
    /// source cannot be resolved.
    /// </summary>
    public async Task<List<ISearchDuplicateItem>> GetDuplicateSearchResultAsync(IIdentifiableObject requestSearchArea, IIdentifiableObject requestSourceElement, CancellationToken cancellationToken = default)
    {
        // Nothing else is awaited, so the whole search runs synchronously before the returned task
        // completes.
        await Task.CompletedTask;

        _viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
        var apiSearchArea = Session.Objects.Get<IPropertyOwnerScope>(requestSearchArea.ToApiIdentifier()) ?? throw DataNotFoundException.PropertyOwnerScope();
        var apiSourceElement = Session.Objects.Get<IElement>(requestSourceElement.ToApiIdentifier()) ?? throw DataNotFoundException.Element();

        var apiConcept = Session.Objects.GetKnownConcept(KnownConceptKind.Element);
        var apiElementDisplayNamePropDef = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.ElementDisplayName)!;
        // The definition is matched against the element concept's property sources, and the match
        // is then turned into the concept property source that the search condition is built on.
        var apiDisplayNamePropSource = GetPropertySource(apiConcept, apiElementDisplayNamePropDef);
        var apiDisplayNameConceptPropertySource = apiConcept.GetConceptPropertySource(apiDisplayNamePropSource);

        var apiSearchResult = ConditionSearch(apiSearchArea, apiSourceElement, apiElementDisplayNamePropDef, apiDisplayNameConceptPropertySource);

        var result = GetSearchDuplicateItems(apiSearchResult, apiSourceElement);

        return result;
    }

    /// <summary>
    /// Both steps share one background transaction, and the order matters. AddLocations reads each
    /// duplicate's locations and owner group, so it must run before DeleteDuplicates removes those
    /// elements.
    /// </summary>
    public async Task ReplaceDuplicatesAsync(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        BackgroundTransaction(Session, () =>
        {
            AddLocations(items, cancellationToken);
            DeleteDuplicates(items, cancellationToken);
        }, cancellationToken);
    }

    /// <summary>
    /// All steps run in one awaited transaction. Deletion comes last because AddLocations must
    /// still resolve the duplicates to copy their locations and owner groups.
    /// </summary>
    public async Task JoinDuplicatesAsync(IAblePropertyValues values, List<IDuplicateObjectItem> elements, List<IJoinPropertyItem> properties, List<IDuplicateObjectItem> documents, List<IJoinLinkItem> links, List<IDuplicateObjectItem> viewPoints, CancellationToken cancellationToken = default)
    {
        await Transaction(Session, async () =>
        {
            AddLocations(elements, cancellationToken);
            await JoinPropertiesAsync(values, elements, properties, cancellationToken);
            JoinDocuments(elements, documents, cancellationToken);
            JoinLinks(elements, links, cancellationToken);
            JoinViewPoints(elements, viewPoints, cancellationToken);
            DeleteDuplicates(elements, cancellationToken);
        });
    }

    /// <summary>
    /// Unlike replace and join, this path never calls Single, so a list with no original item is
    /// accepted and only checked non-original items are deleted.
    /// </summary>
    public async Task DeleteDuplicatesAsync(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        BackgroundTransaction(Session, () =>
        {
            DeleteDuplicates(items, cancellationToken);
        }, cancellationToken);
    }


    #region private methods

    /// <summary>
    /// For each checked duplicate, its default location and every non-empty extra location are
    /// added as extra locations on the original. For example, a duplicate with default "A" and
    /// extras "B" and "" gives the original "A" and "B". A duplicate that cannot be resolved throws
    /// and stops the loop.
    /// </summary>
    private void AddLocations(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default)
    {
        var originalItem = items.Single(x => x.IsOriginal);
        var item = Session.Objects.Get<IElement>(originalItem.ObjectId.CreateApiIdentifier(originalItem.TypeId)) ?? throw DataNotFoundException.Element();
        foreach (var source in items.Where(x => !x.IsOriginal && x.IsChecked))
        {
            var sourceElement = Session.Objects.Get<IElement>(source.ObjectId.CreateApiIdentifier(source.TypeId)) ?? throw DataNotFoundException.Element();
            item?.CreateExtraLocation(sourceElement.GetDefaultLocation());
            foreach (var extraLocation in sourceElement.ExtraLocations)
            {
                var value = extraLocation.Value;
                if (!string.IsNullOrEmpty(value))
                {
                    item?.CreateExtraLocation(value);
                }
            }
            // Places the original into each duplicate's owner group as well, so the original is
            // added to every group that held a selected duplicate.
            sourceElement.OwnerGroup.AddElement(item!);
        }
    }

    /// <summary>
    /// Elements that no longer resolve are skipped silently. The cancellation check before each
    /// delete stops the remaining deletions once cancellation is requested.
    /// </summary>
    private void DeleteDuplicates(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default)
    {
        foreach (var item in items.Where(x => !x.IsOriginal && x.IsChecked))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var element = Session.Objects.Get<IElement>(item.ObjectId.CreateApiIdentifier(item.TypeId));
            element?.Delete();
        }
    }

    private async Task JoinPropertiesAsync(IAblePropertyValues values, List<IDuplicateObjectItem> elements, List<IJoinPropertyItem> properties, CancellationToken cancellationToken = default)
    {
        // Despite the name, sourceElement below holds the resolved original element, the one that
        // receives the joined values.
        var originalElement = elements.Single(x => x.IsOriginal);
        var sourceElement = Session.Objects.Get<IElement>(originalElement.ObjectId.CreateApiIdentifier(originalElement.TypeId)) ?? throw DataNotFoundException.Element();
        foreach (var property in properties)
        {
            if (property.IsChecked)
            {
                // A property tied to a contract needs that contract realized on the original
                // first. It is realized only when missing, so repeated joins don't realize it
                // twice.
                if (property.Contract != null)
                {
                    var contract = Session.Objects.Get<IConcept>(property.Contract.ToApiIdentifier()) ?? throw DataNotFoundException.Concept();
                    if (!sourceElement.RealizedContracts.Contains(contract))
                    {
                        sourceElement.RealizeContract(contract);
                    }
                }
                // Unchecked properties never reach this call, so only the user's selected values
                // are written to the original.
                await PropertyDataService.AssignPropertyValue(values, originalElement, property.Definition, property.Value, property.Contract, false);
            }
        }
    }

    private void JoinDocuments(List<IDuplicateObjectItem> elements, List<IDuplicateObjectItem> documents, CancellationToken cancellationToken = default)
    {
        var originalElement = elements.Single(x => x.IsOriginal);
        var element = Session.Objects.Get<IElement>(originalElement.ObjectId.CreateApiIdentifier(originalElement.TypeId)) ?? throw DataNotFoundException.Element();
        foreach (var item in documents)
        {
            // Only checked, non-original documents are linked, and each is linked separately to
            // the resolved original.
            if (item.IsChecked && !item.IsOriginal)
            {
                var apiDocument = Session.Objects.Get<IDocument>(item.ObjectId.CreateApiIdentifier(item.TypeId));
                element.LinkDocument(apiDocument);
            }
        }
    }

    /// <summary>
    /// Null link items, and items without linked elements, are skipped. Each checked, non-original
    /// linked element gets a new link created through the item's definition end.
    /// </summary>
    private void JoinLinks(List<IDuplicateObjectItem> elements, List<IJoinLinkItem> links, CancellationToken cancellationToken = default)
    {
        var originalElement = elements.Single(x => x.IsOriginal);
        var element = Session.Objects.Get<IElement>(originalElement.ObjectId.CreateApiIdentifier(originalElement.TypeId)) ?? throw DataNotFoundException.Element();
        foreach (var item in links)
        {
            if (item != null && item.LinkedElements != null)
            {
                foreach (var linkedElement in item.LinkedElements)
                {
                    if (linkedElement != null && linkedElement.IsChecked && !linkedElement.IsOriginal)
                    {
                        // A missing link definition end falls back to object id 0 and the default
                        // type; a link whose definition end is not found is skipped.
                        var apiDefinitionEnd = Session.Objects.Get<ILinkDefinitionEnd>((item.LinkDefinitionEnd?.ObjectId ?? 0).CreateApiIdentifier(item.LinkDefinitionEnd?.TypeId ?? default(IdentifiableObjectType)));
                        var apiElement = Session.Objects.Get<IElement>(linkedElement.ObjectId.CreateApiIdentifier(linkedElement.TypeId));
                        // The original element is passed first and the linked element second, so
                        // new links start at the original.
                        apiDefinitionEnd?.CreateLink(element, apiElement!);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checked, non-original viewpoints are collected first and then linked in one call. That call
    /// is made even when nothing was selected.
    /// </summary>
    private void JoinViewPoints(List<IDuplicateObjectItem> elements, List<IDuplicateObjectItem> viewPoints, CancellationToken cancellationToken = default)
    {
        var originalElement = elements.Single(x => x.IsOriginal);
        var element = Session.Objects.Get<IElement>(originalElement.ObjectId.CreateApiIdentifier(originalElement.TypeId)) ?? throw DataNotFoundException.Element();
        var apiViewPointsCol = new List<IViewpoint>();
        foreach (var item in viewPoints)
        {
            if (item.IsChecked && !item.IsOriginal)
            {
                var apiViewPoint = Session.Objects.Get<IViewpoint>(item.ObjectId.CreateApiIdentifier(item.TypeId));
                apiViewPointsCol.Add(apiViewPoint);
            }
        }
        element.LinkViewpoints(apiViewPointsCol);
    }

    /// <summary>
    /// Scans the concept's property sources in order and returns the first whose definition is the
    /// same definition object. Throws DataNotFoundException when none matches.
    /// </summary>
    private IPropertySource GetPropertySource(IConcept apiConcept, IPropertyDefinition apiElementDisplayNamePropDef)
    {
        IPropertySource? apiDisplayNamePropSource = null;
        foreach (var apiPropSource in apiConcept.AllPropertySources)
        {
            if (apiPropSource.Definition == apiElementDisplayNamePropDef)
            {
                apiDisplayNamePropSource = apiPropSource;
                break;
            }
        }

        return apiDisplayNamePropSource ?? throw DataNotFoundException.PropertySource();
    }

    /// <summary>
    /// Owners that are not elements are ignored, while an item with a null owner throws. Forbidden
    /// elements are dropped only when the user's view-applicable-only option was set for this
    /// search.
    /// </summary>
    private List<ISearchDuplicateItem> GetSearchDuplicateItems(IPropertyOwnerScope apiSearchResult, IElement apiSourceElement)
    {
        var result = new List<ISearchDuplicateItem>();
        foreach (var apiPropOwnerScopeItem in apiSearchResult.GetPropertyOwnerScopeItems<IPropertyOwner>(false))
        {
            var apiPropOwner = apiPropOwnerScopeItem.PropertyOwner ?? throw DataNotFoundException.PropertyOwner();
            if (apiPropOwner is IElement apiElementInstance)
            {
                if (_viewApplicableOnly && apiElementInstance.Applicability == Applicability.Forbidden)
                {
                    continue;
                }

                var searchDuplicateItems = MapSearchDuplicateItem(apiSourceElement, apiElementInstance);

                result.Add(searchDuplicateItems);
            }
        }
        return result;
    }

    private IPropertyOwnerScope ConditionSearch(IPropertyOwnerScope apiSearchArea, IElement apiSourceElement, IPropertyDefinition apiElementDisplayNamePropDef, IConceptPropertySource apiDisplayNameConceptPropertySource)
    {
        // Builds an Equal string comparison of the display name against the source's Name. For a
        // source named "Pump", the intersection with the area yields every element there whose
        // display name is "Pump", including the source.
        var apiSearchCondrition = Session.Objects.CreateSimpleCondition(apiDisplayNameConceptPropertySource, (int)StringCompareOperation.Equal, (apiElementDisplayNamePropDef as IStringPropertyDefinition)?.CreateStringPropertyValueData(apiSourceElement?.Name));
        var apiSearchResult = apiSearchCondrition.Intersect(apiSearchArea);

        return apiSearchResult;
    }

    /// <summary>
    /// Every item starts checked, so replace, join or delete applied to an unchanged list acts on
    /// all found duplicates. The item is flagged original only when its object id matches the
    /// source element's.
    /// </summary>
    private ISearchDuplicateItem MapSearchDuplicateItem(IElement apiSourceElement, IElement apiElementInstance)
    {
        var searchDuplicateItems = SearchDuplicateItemMapper.ToSearchDuplicateItem(apiElementInstance);
        searchDuplicateItems.Path = PathMapper.Map(apiElementInstance.OwnerGroup.GetPath());
        searchDuplicateItems.IsChecked = true;
        searchDuplicateItems.IsOriginal = apiElementInstance.ObjectId == apiSourceElement.ObjectId;
        return searchDuplicateItems;
    }

    #endregion
}
