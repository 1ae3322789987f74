/*
 * Finds elements in a scope whose display name equals a source element's name, and merges or
 * deletes the duplicates a caller has picked. A search resolves the scope and the source element,
 * finds the display-name property source on the element concept, intersects an equality condition
 * with the scope and maps each matching element. Merging runs inside one session transaction:
 * locations are copied onto the original, then properties, documents, links and viewpoints are
 * joined, and the checked non-original elements are deleted last. Every merge helper expects
 * exactly one item flagged as original.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository
{
    public class DuplicateRepository : Repository<IIdentifiableObject>, IDuplicateRepository
    {
        /// <summary>
        /// Set from the current user's options at the start of each search and read later by
        /// GetSearchDuplicateItems, so it must be assigned before that method runs; it is instance
        /// state shared across calls on this repository.
        /// </summary>
        private bool _viewApplicableOnly;

        /// <summary>
        /// Used by JoinPropertiesAsync to write each chosen property value onto the original
        /// element.
        /// </summary>
        public IPropertyRepository PropertyRepository { get; }

        public DuplicateRepository(ILogger<IDuplicateRepository> logger, ISession session, IPropertyRepository propertyRepository) : base(session)
        {
            PropertyRepository = propertyRepository;
        }

        /// <summary>
        /// Throws a not-found error when either identifier does not resolve; otherwise returns
        /// every element in the scope with the same display name, the source element included
        /// (flagged original) when it lies inside the scope.
        /// </summary>
        public async Task<List<ISearchDuplicateItem>> GetDuplicateSearchResultAsync(IIdentifiableObject requestSearchArea, IIdentifiableObject requestSourceElement, CancellationToken cancellationToken = default) =>
            await Run(() =>
            {
                _viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
                var searchArea = Session.Objects.Get<IPropertyOwnerScope>(CreateApiIdentifier(requestSearchArea))
                     ?? throw DataNotFoundException.PropertyOwnerScope();
                var sourceElement = Session.Objects.Get<IElement>(CreateApiIdentifier(requestSourceElement))
                      ?? throw DataNotFoundException.Element();
                // The display-name definition and its source on the element concept define which
                // property the equality condition compares; GetPropertySource throws if the
                // concept has no source for that definition.
                var elementConcept = Session.Objects.GetKnownConcept(KnownConceptKind.ElementConcept);
                var elementDisplayNamePropDef = Session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.DisplayName);
                var displayNameConceptPropertySource = elementConcept
                    .GetConceptPropertySource(GetPropertySource(elementConcept, elementDisplayNamePropDef));

                var conditionedSearchArea = ConditionSearch(searchArea, sourceElement, elementDisplayNamePropDef, displayNameConceptPropertySource);

                return GetSearchDuplicateItems(conditionedSearchArea, sourceElement);
            }, cancellationToken);

        /// <summary>
        /// Copies locations from the checked duplicates onto the original, then deletes those
        /// duplicates; both steps share one Transaction call on the session.
        /// </summary>
        public async Task ReplaceDuplicatesAsync(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default)
        {
            await Task.Run(() =>
            {
                Transaction(Session, () =>
                {
                    // Locations must be read from the duplicates before DeleteDuplicates removes
                    // them, so this order cannot be swapped.
                    AddLocations(items, cancellationToken);
                    DeleteDuplicates(items, cancellationToken);
                });
            }, cancellationToken);
        }

        /// <summary>
        /// Joins the chosen properties, documents, links and viewpoints onto the original element,
        /// then deletes the checked duplicates.
        /// </summary>
        public async Task JoinDuplicatesAsync(IAblePropertyValues values, List<IDuplicateObjectItem> elements, List<IJoinPropertyItem> properties,
            List<IDuplicateObjectItem> documents, List<IJoinLinkItem> links, List<IDuplicateObjectItem> viewPoints, CancellationToken cancellationToken = default)
        {
            await Task.Run(async () =>
            {
                // The async lambda is awaited, so JoinPropertiesAsync finishes inside the
                // transaction; deletion runs last so every earlier step can still resolve the
                // duplicates.
                await Transaction(Session, async () =>
                {
                    AddLocations(elements, cancellationToken);
                    await JoinPropertiesAsync(values, elements, properties, cancellationToken);
                    JoinDocuments(elements, documents, cancellationToken);
                    JoinLinks(elements, links, cancellationToken);
                    JoinViewPoints(elements, viewPoints, cancellationToken);
                    DeleteDuplicates(elements, cancellationToken);
                });
            }, cancellationToken);
        }

        /// <summary>
        /// Deletes only the items that are checked and not original; unlike the other operations,
        /// the token is also passed to Transaction.
        /// </summary>
        public async Task DeleteDuplicatesAsync(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default)
        {
            await Task.Run(() =>
            {
                Transaction(Session, () =>
                {
                    DeleteDuplicates(items, cancellationToken);
                }, cancellationToken);
            }, cancellationToken);
        }

        private void AddLocations(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default)
        {
            // Single throws when no item, or more than one item, is flagged original.
            var original = items.Single(x => x.IsOriginal);
            var element = Session.Objects.Get<IElement>(CreateApiIdentifier(original.ObjectId, original.TypeId))
                          ?? throw DataNotFoundException.Element();

            foreach (var item in items.Where(x => !x.IsOriginal && x.IsChecked))
            {
                var itemElement = Session.Objects.Get<IElement>(CreateApiIdentifier(item.ObjectId, item.TypeId))
                                  ?? throw DataNotFoundException.Element();

                // Each duplicate's default location becomes an extra location of the original,
                // followed by its non-empty extra locations; a duplicate with default "A" and
                // extras "B" and "" adds "A" and "B".
                element?.CreateExtraLocation(itemElement.GetDefaultLocation());

                foreach (var location in itemElement.ExtraLocations)
                {
                    var itemLocation = location.Value;
                    if (!string.IsNullOrEmpty(itemLocation))
                        element?.CreateExtraLocation(itemLocation);
                }

                // The original joins the duplicate's owner group, so it keeps that group
                // membership after the duplicate is deleted.
                itemElement.OwnerGroup.AddElement(element);
            }
        }

        private void DeleteDuplicates(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default)
        {
            foreach (var item in items.Where(x => !x.IsOriginal && x.IsChecked))
            {
                // Items that no longer resolve are skipped through the null-conditional call
                // instead of throwing.
                Session.Objects.Get<IElement>(CreateApiIdentifier(item.ObjectId, item.TypeId))?.Delete();
            }
        }

        private async Task JoinPropertiesAsync(IAblePropertyValues values, List<IDuplicateObjectItem> elements,
            List<IJoinPropertyItem> properties, CancellationToken cancellationToken = default)
        {
            var originalElement = elements.Single(x => x.IsOriginal);
            var sourceElement = Session.Objects.Get<IElement>(CreateApiIdentifier(originalElement.ObjectId, originalElement.TypeId))
                                ?? throw DataNotFoundException.Element();

            foreach (var property in properties)
            {
                if (property.IsChecked)
                {
                    // A property that belongs to a contract can only be set once the original
                    // realizes that contract; the Contains check realizes each contract at most
                    // once.
                    if (property.Contract != null)
                    {
                        var contract = Session.Objects.Get<IConcept>(CreateApiIdentifier(property.Contract))
                                       ?? throw DataNotFoundException.Concept();

                        if (!((IPropertyOwner)sourceElement).RealizedContracts.Contains(contract))
                            ((IPropertyOwner)sourceElement).RealizeContract(contract);
                    }

                    // The value is written by passing the original item rather than the resolved
                    // element, so PropertyRepository resolves the target itself.
                    await PropertyRepository.AssignPropertyValue(values, originalElement, property.Definition, property.Value, property.Contract, false);
                }
            }
        }

        private void JoinDocuments(List<IDuplicateObjectItem> elements, List<IDuplicateObjectItem> documents, CancellationToken cancellationToken = default)
        {
            var original = elements.Single(x => x.IsOriginal);
            var element = Session.Objects.Get<IElement>(CreateApiIdentifier(original.ObjectId, original.TypeId))
                          ?? throw DataNotFoundException.Element();

            foreach (var document in documents)
            {
                // Only checked, non-original documents are linked to the original element.
                if (document.IsChecked && !document.IsOriginal)
                {
                    var doc = Session.Objects.Get<IDocument>(CreateApiIdentifier(document.ObjectId, document.TypeId));

                    element.LinkDocument(doc);
                }
            }
        }

        private void JoinLinks(List<IDuplicateObjectItem> elements, List<IJoinLinkItem> links, CancellationToken cancellationToken = default)
        {
            var original = elements.Single(x => x.IsOriginal);
            var element = Session.Objects.Get<IElement>(CreateApiIdentifier(original.ObjectId, original.TypeId))
                          ?? throw DataNotFoundException.Element();

            foreach (var link in links)
            {
                // Null link items, and items without a list of linked elements, are skipped.
                if (link != null && link.LinkedElements != null)
                {
                    foreach (var linkedElement in link.LinkedElements)
                    {
                        if (linkedElement != null && linkedElement.IsChecked && !linkedElement.IsOriginal)
                        {
                            // A missing LinkDefinitionEnd falls back to identifier 0/0, and a link
                            // whose definition end cannot be found is skipped.
                            var linkDefinitionEnd = Session.Objects.Get<ILinkDefinitionEnd>(CreateApiIdentifier(link.LinkDefinitionEnd?.ObjectId ?? 0,
                                link.LinkDefinitionEnd?.TypeId ?? 0));
                            // Each checked, non-original target gets a new link from the original
                            // through the resolved definition end.
                            var targetElement = Session.Objects.Get<IElement>(CreateApiIdentifier(linkedElement.ObjectId, linkedElement.TypeId));
                          
                            linkDefinitionEnd?.CreateLink(element, targetElement);
                        }
                    }
                }
            }
        }

        private void JoinViewPoints(List<IDuplicateObjectItem> elements, List<IDuplicateObjectItem> viewPoints, CancellationToken cancellationToken = default)
        {
            var original = elements.Single(x => x.IsOriginal);
            var element = Session.Objects.Get<IElement>(CreateApiIdentifier(original.ObjectId, original.TypeId))
                          ?? throw DataNotFoundException.Element();

            // Viewpoints are collected first and then attached together in a single LinkViewpoints
            // call.
            List<IViewpoint> linkItems = new List<IViewpoint>();

            foreach (var viewPoint in viewPoints)
            {
                if (viewPoint.IsChecked && !viewPoint.IsOriginal)
                {
                    var viewpoint = Session.Objects.Get<IViewpoint>(CreateApiIdentifier(viewPoint.ObjectId, viewPoint.TypeId));
                    linkItems.Add(viewpoint);
                }
            }

            element.LinkViewpoints(linkItems);
        }

        /// <summary>
        /// Scans the concept's property sources in order and returns the first one whose Definition
        /// is the given definition, throwing a not-found error when none matches.
        /// </summary>
        private IPropertySource GetPropertySource(IConcept concept, IPropertyDefinition elementDisplayNamePropDef)
        {
            IPropertySource? elementDisplayNamePropertySource = null;
            foreach (var contractPropertySource in concept.AllPropertySources)
            {
                if (contractPropertySource.Definition == elementDisplayNamePropDef)
                {
                    elementDisplayNamePropertySource = contractPropertySource;
                    break;
                }
            }

            return elementDisplayNamePropertySource
                   ?? throw DataNotFoundException.PropertySource();
        }

        private List<ISearchDuplicateItem> GetSearchDuplicateItems(IPropertyOwnerScope searchResult, IElement sourceElement)
        {
            var result = new List<ISearchDuplicateItem>();

            // A scope item without an owner throws; owners that are not elements are skipped.
            foreach (var item in searchResult.GetPropertyOwnerScopeItems<IPropertyOwner>())
            {
                var owner = item.PropertyOwner
                            ?? throw DataNotFoundException.PropertyOwner();

                if (owner is IElement ownedElement)
                {
                    // Forbidden elements are left out only when the user's view-applicable-only
                    // option is on.
                    if (_viewApplicableOnly && ownedElement.Applicability == Applicability.Forbidden)
                        continue;

                    var model = MapSearchDuplicateItem(sourceElement, ownedElement);
                    result.Add(model);
                }
            }

            return result;
        }

        private IPropertyOwnerScope ConditionSearch(IPropertyOwnerScope searchArea, IElement sourceElement, IPropertyDefinition elementDisplayNamePropDef,
            IConceptPropertySource displayNameConceptPropertySource)

        {
            // The value is built from the source element's Name, so the search matches display
            // names exactly equal to that name.
            var stringPropertyValueData = (elementDisplayNamePropDef as IStringPropertyDefinition)?.CreateStringPropertyValueData(sourceElement?.Name);

            var condition = Session.Objects.CreateSimpleCondition(displayNameConceptPropertySource, MatchingType.Equal, stringPropertyValueData!);
            // Intersecting the condition with the scope keeps only the scope's items that meet the
            // condition.
            var conditionedSearchArea = condition.Intersect(searchArea);
            return conditionedSearchArea;
        }

        private ISearchDuplicateItem MapSearchDuplicateItem(IElement sourceElement, IElement elementInstance)
        {
            var model = SearchDuplicateItemMapper.ToSearchDuplicateItem(elementInstance);
            // The path comes from the element's owner group, and every result starts checked; the
            // original is recognised by an equal ObjectId with the source element.
            model.Path = PathMapper.Map(elementInstance.OwnerGroup.GetPath());
            model.IsChecked = true;
            model.IsOriginal = elementInstance.ObjectId == sourceElement.ObjectId;

            return model;
        }
    }
}
