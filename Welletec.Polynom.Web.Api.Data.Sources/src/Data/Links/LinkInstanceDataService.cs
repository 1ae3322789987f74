/*
 * Reads, creates and deletes link instances between model objects through the session inherited
 * from DataService<Link>, which every method reaches as Session. Each operation first resolves the
 * incoming identifiers to wrapper objects with Session.Objects.Get and throws
 * DataNotFoundException as soon as one is missing, before any link is touched. Link creation goes
 * through the two private CreateLink overloads, which wrap the wrapper's CreateLinkInstance in
 * DataService.Transaction. Deletions, concept changes and property changes run their whole body
 * inside DataService.BackgroundTransaction, so their lookups also happen inside that call. The
 * public methods do their work synchronously and return an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Data.Validation.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using ILinkInstance = Welletec.Polynom.Web.Api.Client.Interfaces.ILinkInstance;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using IElementFactoryTableRow = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow;
using ILinkable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Links
{
    /// <inheritdoc cref="ILinkInstanceDataService"/>
    public class LinkInstanceDataService : DataService<Link>, ILinkInstanceDataService
    {
        /// <summary>
        /// Property definition code that both the document's designation property and the new
        /// link's designation property are matched against.
        /// </summary>
        private const string DesignationCode = "@Designation";
        /// <summary>
        /// Absolute code of the contract that the document's designation property must belong to; a
        /// property with the right definition code but another contract is not accepted.
        /// </summary>
        private const string DocumentNameAndDescriptionConceptCode
            = "c:@NameAndDescription::c:@Document";

        /// <inheritdoc/>
        public ILogger<LinkInstanceDataService> Logger { get; }

        /// <summary>
        /// The session goes to the base class, which exposes it as Session; every lookup, link
        /// change and transaction in this class goes through it.
        /// </summary>
        public LinkInstanceDataService(ILogger<LinkInstanceDataService> logger, ISession session)
            : base(session)
        {
            Logger = logger;
        }

        /// <inheritdoc/>
        public async Task<ILinkInstance> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            // Keeps the method async although everything below runs synchronously on the caller's
            // thread; exceptions thrown below end up in the returned task rather than escaping the
            // call directly.
            await Task.CompletedTask;

            // Guid.Parse throws FormatException for text that is not a GUID and
            // ArgumentNullException for null, before any lookup happens.
            var apiIdentifier = Guid.Parse(uid);

            var apiLinkInstance = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance>(apiIdentifier);

            if (apiLinkInstance is null)
            {
                throw DataNotFoundException.LinkInstance();
            }

            // Converts the wrapper link instance into the client model returned to callers.
            return apiLinkInstance.ToLinkInstance();
        }

        /// <inheritdoc/>
        public async Task<ILinkInstance> GetByIdAsync(
            int linkInstanceId,
            IdentifiableObjectType typeId,
            CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            // Unlike GetByUidAsync, the identifier is built from a numeric id plus an object type,
            // so the same id with a different typeId resolves to a different object.
            var apiIdentifier = linkInstanceId.CreateApiIdentifier(typeId);

            var apiLinkInstance = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance>(
                apiIdentifier);

            if (apiLinkInstance is null)
            {
                throw DataNotFoundException.LinkInstance();
            }

            return apiLinkInstance.ToLinkInstance();
        }

        /// <inheritdoc/>
        public async Task<IGetDetailedInfoResponse> GetDetailedInfoAsync(
            IGetDetailedInfoRequest request, CancellationToken cancellationToken = default)
        {
            // Run, inherited from the base class, executes the lambda and supplies the response;
            // all lookups and the calculation happen inside it.
            return await Run(() =>
            {
                var apiLinkDefinitionEnd = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>(
                    request.LinkDefinitionEnd.ToApiIdentifier());

                if (apiLinkDefinitionEnd is null)
                {
                    throw DataNotFoundException.LinkDefinitionEnd();
                }

                var apiLinkableSource = Session.Objects.Get<ILinkable>(request.LinkableSource.ToApiIdentifier());

                if (apiLinkableSource is null)
                {
                    throw DataNotFoundException.ApiObject();
                }

                var apiLinkableDestination = Session.Objects.Get<ILinkable>(request.LinkableDestination.ToApiIdentifier());

                if (apiLinkableDestination is null)
                {
                    throw DataNotFoundException.ApiObject();
                }

                // Only the first link on the source that uses the requested end is considered; if
                // the source has none, the requested end is kept as it is.
                var apiLink = apiLinkableSource.Links
                    .FirstOrDefault(x => x.LinkDefinitionEnd == apiLinkDefinitionEnd);

                // When the source already links to the destination through the requested end, the
                // pair is described from the opposite end instead. Example: the request names end
                // A, the source's link on A already lists the destination, so the rest of the
                // method works with A.OtherEnd.
                if (apiLink is not null && apiLink.LinkedItems.Contains(apiLinkableDestination))
                {
                    apiLinkDefinitionEnd = apiLinkDefinitionEnd.OtherEnd;
                }

                // Both role entries are filled from the chosen end and its opposite end; the Role
                // values are set further down from the computed direction.
                var response = new GetDetailedInfoResponse()
                {
                    SourceLinkDefinitionEnd = new LinkDefinitionEndRole()
                    {
                        ObjectId = apiLinkDefinitionEnd.ObjectId,
                        TypeId = IdentifiableObjectType.LinkDefinitionEnd
                    },
                    DestinationLinkDefinitionEnd = new LinkDefinitionEndRole()
                    {
                        ObjectId = apiLinkDefinitionEnd.OtherEnd.ObjectId,
                        TypeId = IdentifiableObjectType.LinkDefinitionEnd
                    }
                };

                // If the chosen end is the definition's source end, the direction is copied by
                // enum name and multiplicities are taken as they are; Enum.Parse throws if the
                // wrapper value has no client member with the same name.
                if (apiLinkDefinitionEnd.Definition.Source == apiLinkDefinitionEnd)
                {
                    response.SourceDirection = Enum.Parse<Web.Api.Client.Enums.LinkDefinitionDirection>(apiLinkDefinitionEnd.Definition.Direction.ToString());
                    response.SourceIsMultiple = apiLinkDefinitionEnd.Definition.Source.IsMultiple;
                    response.DestinationIsMultiple = apiLinkDefinitionEnd.Definition.Destination.IsMultiple;
                }
                else
                {
                    // Seen from the definition's destination end, the direction is mirrored:
                    // Upward becomes Downward and Downward becomes Upward, while any other value
                    // is copied by name.
                    if (apiLinkDefinitionEnd.Definition.Direction == global::Welletec.Polynom.Wrapper.FullMdm.Enums.LinkDefinitionDirection.Upward)
                    {
                        response.SourceDirection = Web.Api.Client.Enums.LinkDefinitionDirection.Downward;
                    }
                    else if (apiLinkDefinitionEnd.Definition.Direction == global::Welletec.Polynom.Wrapper.FullMdm.Enums.LinkDefinitionDirection.Downward)
                    {
                        response.SourceDirection = Web.Api.Client.Enums.LinkDefinitionDirection.Upward;
                    }
                    else
                    {
                        response.SourceDirection = Enum.Parse<Web.Api.Client.Enums.LinkDefinitionDirection>(apiLinkDefinitionEnd.Definition.Direction.ToString());
                    }

                    // Multiplicities are swapped to match the mirrored view. Example: definition
                    // Source.IsMultiple = false and Destination.IsMultiple = true gives
                    // SourceIsMultiple = true and DestinationIsMultiple = false.
                    response.SourceIsMultiple = apiLinkDefinitionEnd.Definition.Destination.IsMultiple;
                    response.DestinationIsMultiple = apiLinkDefinitionEnd.Definition.Source.IsMultiple;
                }

                // Maps the computed direction to roles. Example: the definition is Upward and the
                // chosen end is its destination end, so SourceDirection is Downward, the source
                // entry gets DestinationRole and the destination entry gets SourceRole. A
                // direction outside the three handled values leaves both Role values unset.
                if (response.SourceDirection == Web.Api.Client.Enums.LinkDefinitionDirection.Upward)
                {
                    response.SourceLinkDefinitionEnd.Role = Web.Api.Client.Enums.RoleInLinkDefinition.SourceRole;
                    response.DestinationLinkDefinitionEnd.Role = Web.Api.Client.Enums.RoleInLinkDefinition.DestinationRole;
                }
                else if (response.SourceDirection == Web.Api.Client.Enums.LinkDefinitionDirection.Downward)
                {
                    response.SourceLinkDefinitionEnd.Role = Web.Api.Client.Enums.RoleInLinkDefinition.DestinationRole;
                    response.DestinationLinkDefinitionEnd.Role = Web.Api.Client.Enums.RoleInLinkDefinition.SourceRole;
                }
                else if (response.SourceDirection == Web.Api.Client.Enums.LinkDefinitionDirection.Symmetric)
                {
                    response.SourceLinkDefinitionEnd.Role = Web.Api.Client.Enums.RoleInLinkDefinition.NotArranged;
                    response.DestinationLinkDefinitionEnd.Role = Web.Api.Client.Enums.RoleInLinkDefinition.NotArranged;
                }

                return response;
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task<List<IIdentifiableObject>> LinkElementsAsync(
            IIdentifiableObject linkDefinitionEnd,
            IIdentifiableObject element,
            List<IIdentifiableObject> elementToLinks,
            CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            var apiLinkDefinitionEnd = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>(
                linkDefinitionEnd.ToApiIdentifier());

            if (apiLinkDefinitionEnd is null)
            {
                throw DataNotFoundException.LinkDefinitionEnd();
            }

            var apiElement = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable>(
                element.ToApiIdentifier());

            if (apiElement is null)
            {
                throw DataNotFoundException.ApiObject();
            }

            // Gets one entry per item in elementToLinks, in input order; an empty list creates no
            // links and returns an empty list.
            var results = new List<IIdentifiableObject>();

            // Each item is resolved and linked before the next one is looked up, so if a later
            // item is missing, the links already made for earlier items stay in place and are not
            // undone by this method.
            foreach (var el in elementToLinks)
            {
                var apiLinkedItem = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable>(
                    el.ToApiIdentifier());

                if (apiLinkedItem is null)
                {
                    throw DataNotFoundException.ApiObject();
                }

                // Each link is created in its own transaction through CreateLink and turned into
                // an identifier pair for the caller.
                results.Add(CreateLink(apiLinkDefinitionEnd, apiElement, apiLinkedItem).ToIdentifiableObject());
            }

            return results;
        }

        /// <summary>
        /// Creates a single link instance from apiElement to apiElementToLink through the given
        /// definition end inside a DataService.Transaction. It returns null when any argument is
        /// null, because the body then does nothing.
        /// </summary>
        private global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance CreateLink(
            global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd apiLinkDefinitionEnd,
            global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable apiElement,
            global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable apiElementToLink)
        {
            global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance apiResult = null;

            DataService.Transaction(Session, () =>
            {
                if (
                    apiLinkDefinitionEnd != null &&
                    apiElement != null &&
                    apiElementToLink != null)
                {
                    apiResult = apiLinkDefinitionEnd.CreateLinkInstance(apiElement, apiElementToLink);
                }
            });

            return apiResult;
        }

        /// <inheritdoc/>
        public async Task LinkMaterialsAssortmentsAsync(
            IIdentifiableObject linkDefinitionEnd,
            IIdentifiableObject element,
            List<IIdentifiableObject> elementToLinks,
            IIdentifiableObject document,
            CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            var apiLinkDefinitionEnd = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>(
                linkDefinitionEnd.ToApiIdentifier());

            if (apiLinkDefinitionEnd is null)
            {
                throw DataNotFoundException.LinkDefinitionEnd();
            }

            // Here the element and the linked items must be IElement, not just ILinkable, because
            // the IElement overload of CreateLink is the one that returns the link's designation
            // property.
            var apiElement = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(
                element.ToApiIdentifier());

            if (apiElement is null)
            {
                throw DataNotFoundException.Element();
            }

            IDocument apiDocument = null;

            // The document may be given directly or as a multi-catalog item, whose
            // GroupPropertyOwner is used as the document; any other type is rejected as a missing
            // document.
            if (document.TypeId == IdentifiableObjectType.Document)
            {
                apiDocument = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(document.ToApiIdentifier());
            }
            else if (document.TypeId == IdentifiableObjectType.MultiCatalog)
            {
                // The null-conditional passes null through when the multi-catalog item is not
                // found, and the check below then reports it. The explicit cast throws if the
                // owner is not a document.
                apiDocument = (IDocument)Session.Objects.Get<IMultiCatalogedItem>(
                    document.ToApiIdentifier())?.GroupPropertyOwner;
            }
            else
            {
                throw DataNotFoundException.Document();
            }

            if (apiDocument is null)
            {
                throw DataNotFoundException.Document();
            }

            // The document must carry a designation property from the name-and-description
            // contract; its value is later copied into every new link.
            var documentDesignationProp = apiDocument.Properties.FirstOrDefault(
                x => x.Definition.Code == DesignationCode
                && x.Contract.AbsoluteCode == DocumentNameAndDescriptionConceptCode);

            if (documentDesignationProp is null)
            {
                throw new DataNotFoundException("Указанный документ невалиден");
            }

            foreach (var el in elementToLinks)
            {
                var apiLinkedItem = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(
                    el.ToApiIdentifier());

                if (apiLinkedItem is null)
                {
                    throw DataNotFoundException.Element();
                }

                // Returns the new link's designation property, or null if the link has none, which
                // the null-conditional below then skips.
                var prop = CreateLink(apiLinkDefinitionEnd, apiElement, apiLinkedItem);

                // The designation value is assigned in a separate background transaction for each
                // link, after CreateLink's own transaction for that link has run.
                DataService.BackgroundTransaction(Session, () =>
                {
                    prop?.AssignPropertyValue(documentDesignationProp.Value);
                }, cancellationToken);
            }
        }

        /// <inheritdoc/>
        public async Task LinkMaterialsAssortmentsAsync(
            IIdentifiableObject element,
            List<IIdentifiableObject> elementToLinks,
            IIdentifiableObject document,
            CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            var apiElement = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(
                element.ToApiIdentifier());

            if (apiElement is null)
            {
                throw DataNotFoundException.Element();
            }

            IDocument apiDocument = null;

            if (document.TypeId == IdentifiableObjectType.Document)
            {
                apiDocument = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument>(document.ToApiIdentifier());
            }
            else if (document.TypeId == IdentifiableObjectType.MultiCatalog)
            {
                apiDocument = (IDocument)Session.Objects.Get<IMultiCatalogedItem>(
                    document.ToApiIdentifier())?.GroupPropertyOwner;
            }
            else
            {
                throw DataNotFoundException.Document();
            }

            if (apiDocument is null)
            {
                throw DataNotFoundException.Document();
            }

            var documentDesignationProp = apiDocument.Properties.FirstOrDefault(
                x => x.Definition.Code == DesignationCode
                && x.Contract.AbsoluteCode == DocumentNameAndDescriptionConceptCode);

            if (documentDesignationProp is null)
            {
                throw new DataNotFoundException("Указанный документ невалиден");
            }

            global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd apiLinkDefinitionEnd;

            // The element's concept decides which fixed end of the link definition is used, so
            // callers of this overload do not pass a link definition end.
            var materialConcept = Session.Objects.GetKnownConcept(KnownConceptKind.Materials);
            var sortamentConcept = Session.Objects.GetByCode<IConcept>(SystemEntityCodes.SortamentConcept);

            // Materials are checked first, so an element that realizes both concepts is treated as
            // a material.
            if (apiElement.Realizes(materialConcept))
            {
                // A material is linked through the end ending in Source, and a sortament (below)
                // through the end ending in Destination; the result is not checked for null before
                // it is used.
                apiLinkDefinitionEnd = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>(
                    "ld:ExMatLinkCode::lde:Source");
            }
            else if (apiElement.Realizes(sortamentConcept))
            {
                apiLinkDefinitionEnd = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>(
                    "ld:ExMatLinkCode::lde:Destination");
            }
            else
            {
                throw new DataNotFoundException("Указанный элемент не является материалом или сортаментом");
            }

            // Same per-item flow as the other overload: look up the item, create the link in its
            // own transaction, then copy the document designation in a background transaction.
            foreach (var el in elementToLinks)
            {
                var apiLinkedItem = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(
                    el.ToApiIdentifier());

                if (apiLinkedItem is null)
                {
                    throw DataNotFoundException.Element();
                }

                var prop = CreateLink(apiLinkDefinitionEnd, apiElement, apiLinkedItem);

                DataService.BackgroundTransaction(Session, () =>
                {
                    prop?.AssignPropertyValue(documentDesignationProp.Value);
                }, cancellationToken);
            }
        }

        private global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty CreateLink(
            global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd apiLinkDefinitionEnd,
            global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement apiElement,
            global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement apiElementToLink)
        {
            global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty apiLinkDesignationProp = null;

            DataService.Transaction(Session, () =>
            {
                if (
                    apiLinkDefinitionEnd != null &&
                    apiElement != null &&
                    apiElementToLink != null)
                {
                    var apiLink = apiLinkDefinitionEnd.CreateLinkInstance(apiElement, apiElementToLink);

                    apiLinkDesignationProp = apiLink.Properties
                        .FirstOrDefault(f => f.Definition.Code == DesignationCode);

                    // The linked element is evaluated after the link exists, inside the same
                    // transaction.
                    apiElementToLink.Evaluate();
                }
            });

            return apiLinkDesignationProp;
        }

        /// <inheritdoc/>
        public async Task DeleteLinksAsync(
            IIdentifiableObject linkDefinitionEnd,
            IIdentifiableObject element,
            List<IIdentifiableObject> linkedElements,
            CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            // All lookups and deletions run inside one background transaction, so the not-found
            // exceptions below are raised from within that call.
            DataService.BackgroundTransaction(Session, () =>
            {
                var apiElement = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(
                    element.ToApiIdentifier());

                if (apiElement is null)
                {
                    throw DataNotFoundException.Element();
                }

                // The link on the element is matched only by the end's ObjectId; the TypeId of
                // linkDefinitionEnd is not compared.
                var apiLink = apiElement.Links
                    .FirstOrDefault(x => x.LinkDefinitionEnd.ObjectId == linkDefinitionEnd.ObjectId);

                if (apiLink is null)
                {
                    DataNotFoundException.LinkDefinitionEnd();
                }

                foreach (var item in linkedElements)
                {
                    // Each linked item is fetched through the wrapper interface that matches its
                    // TypeId, and each kind is then removed through the same link definition end.
                    switch (item.TypeId)
                    {
                        case IdentifiableObjectType.Element:
                            var apiLinkedElement = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(
                                item.ToApiIdentifier());

                            if (apiLinkedElement is null)
                            {
                                throw DataNotFoundException.Element();
                            }

                            // The null-conditional means nothing is deleted for this item when the
                            // element has no link on the given end.
                            apiLink?.LinkDefinitionEnd.DeleteLinkInstance(apiElement, apiLinkedElement);
                            break;
                        case IdentifiableObjectType.MultiCatalog:
                            var apiLinkedMutiCatalogItem = Session.Objects.Get<IMultiCatalogedItem>(
                                item.ToApiIdentifier());

                            if (apiLinkedMutiCatalogItem is null)
                            {
                                throw DataNotFoundException.Element();
                            }

                            apiLink?.LinkDefinitionEnd.DeleteLinkInstance(apiElement, apiLinkedMutiCatalogItem);
                            break;
                        case IdentifiableObjectType.TableCoreElement:
                            var apiLinkedTableCoreElement = Session.Objects.Get<IElementFactoryTableRow>(
                                item.ToApiIdentifier());

                            if (apiLinkedTableCoreElement is null)
                            {
                                throw DataNotFoundException.Element();
                            }

                            apiLink?.LinkDefinitionEnd.DeleteLinkInstance(apiElement, apiLinkedTableCoreElement);
                            break;
                        // Any other object type ends the loop with a BadRequestException;
                        // deletions already done for earlier items in the list are not undone
                        // here.
                        default:
                            throw BadRequestException.IncorrectTicketType();
                    }
                }
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task AddConceptsAsync(
            IIdentifiableObject linkInstance,
            List<IIdentifiableObject> concepts,
            CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            // The link instance and every concept are resolved inside the background transaction;
            // a missing concept throws after the earlier concepts in the list have already been
            // realized.
            DataService.BackgroundTransaction(Session, () =>
            {
                var apiLinkInstance = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance>(
                    linkInstance.ToApiIdentifier());

                if (apiLinkInstance is null)
                {
                    throw DataNotFoundException.LinkInstance();
                }

                foreach (var concept in concepts)
                {
                    var apiConcept = Session.Objects.Get<IConcept>(
                        concept.ToApiIdentifier());

                    if (apiConcept is null)
                    {
                        throw DataNotFoundException.Concept();
                    }

                    // Concepts already listed in RealizedContracts at the time of the check are
                    // skipped, so repeating a request does not call RealizeContract again for the
                    // same concept.
                    if (!apiLinkInstance.RealizedContracts.Contains(apiConcept))
                    {
                        apiLinkInstance.RealizeContract(apiConcept);
                    }
                }
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task DeleteConceptAsync(
            IIdentifiableObject linkInstance,
            IIdentifiableObject concept,
            CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            DataService.BackgroundTransaction(Session, () =>
            {
                var apiLinkInstance = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance>(
                    linkInstance.ToApiIdentifier());

                if (apiLinkInstance is null)
                {
                    throw DataNotFoundException.LinkInstance();
                }

                var apiConcept = Session.Objects.Get<IConcept>(
                    concept.ToApiIdentifier());

                if (apiConcept is null)
                {
                    throw DataNotFoundException.Concept();
                }

                // A concept that the link instance does not realize is ignored without an error.
                if (apiLinkInstance.RealizedContracts.Contains(apiConcept))
                {
                    apiLinkInstance.DerealizeContract(apiConcept);
                }
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task AddPropertiesAsync(
            IIdentifiableObject linkInstance,
            List<IIdentifiableObject> propertyDefinitions,
            CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            DataService.BackgroundTransaction(Session, () =>
            {
                var apiLinkInstance = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance>(
                    linkInstance.ToApiIdentifier());

                if (apiLinkInstance is null)
                {
                    throw DataNotFoundException.LinkInstance();
                }

                foreach (var propertyDefinition in propertyDefinitions)
                {
                    // The identifier is built from the raw ObjectId and TypeId, not with
                    // ToApiIdentifier as elsewhere in this class.
                    var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(
                        propertyDefinition.ObjectId.CreateApiIdentifier(propertyDefinition.TypeId));

                    if (apiPropertyDefinition is null)
                    {
                        throw DataNotFoundException.PropertyDefinition();
                    }

                    // A new own property is created only when no property collected with these
                    // options already uses the definition. The options cover own, contractual,
                    // mandatory and mandatory non-auto properties, collected recursively, so a
                    // definition already supplied through a contract is not added a second time.
                    if (!apiLinkInstance.GetProperties(
                        PropertyCollectionOptions.OwnProperties |
                        PropertyCollectionOptions.Contractual |
                        PropertyCollectionOptions.Mandatory |
                        PropertyCollectionOptions.MandatoryNonAuto |
                        PropertyCollectionOptions.Recursive)
                        .Select(x => x.Definition).Contains(apiPropertyDefinition))
                    {
                        apiLinkInstance.CreateOwnProperty(apiPropertyDefinition);
                    }
                }
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task DeletePropertiesAsync(
            IIdentifiableObject linkInstance,
            List<IIdentifiableObject> propertyDefinitions,
            CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            DataService.BackgroundTransaction(Session, () =>
            {
                var apiLinkInstance = Session.Objects.Get<global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance>(
                    linkInstance.ToApiIdentifier());

                if (apiLinkInstance is null)
                {
                    throw DataNotFoundException.LinkInstance();
                }

                foreach (var propertyDefinition in propertyDefinitions)
                {
                    var apiPropertyDefinition = Session.Objects.Get<IPropertyDefinition>(
                        propertyDefinition.ObjectId.CreateApiIdentifier(propertyDefinition.TypeId));

                    if (apiPropertyDefinition is null)
                    {
                        throw DataNotFoundException.PropertyDefinition();
                    }

                    // Uses the same property collection options as AddPropertiesAsync;
                    // DeleteOwnProperty is called only when the definition appears in that
                    // collection, and a definition that is not present is ignored without an
                    // error.
                    if (apiLinkInstance.GetProperties(
                        PropertyCollectionOptions.OwnProperties |
                        PropertyCollectionOptions.Contractual |
                        PropertyCollectionOptions.Mandatory |
                        PropertyCollectionOptions.MandatoryNonAuto |
                        PropertyCollectionOptions.Recursive)
                        .Select(x => x.Definition).Contains(apiPropertyDefinition))
                    {
                        apiLinkInstance.DeleteOwnProperty(apiPropertyDefinition);
                    }
                }
            }, cancellationToken);
        }
    }
}
