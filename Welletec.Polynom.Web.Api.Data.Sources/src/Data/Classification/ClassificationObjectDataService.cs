/*
 * Reads classification objects from the session's object store and maps them to API models,
 * looking them up by identifier, location or GUID string, and resolves locations through a
 * classification tree built during the call. It also gathers the parent groups and
 * multi-classification paths of elements and documents. For those, it walks every parent group
 * except the owner's own base group and builds a list of named objects: the group's ancestors,
 * then the group, then the multi-cataloged item that ties the owner to it. The only write is the
 * class id update, run through DataService.Transaction on the shared Session. Most lookups that
 * find nothing throw DataNotFoundException, while the parent-group and access-right queries return
 * empty or shortened lists instead.
 */
using System.Runtime.CompilerServices;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using IDocumentGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentGroup;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IStructureItemWithSecurity = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItemWithSecurity;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification
{
    /// <inheritdoc cref="IClassificationObjectDataService"/>
    public class ClassificationObjectDataService : BaseDataService<IClassificationObject>, IClassificationObjectDataService
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        public ILogger<ClassificationObjectDataService> Logger { get; }

        /// <summary>
        /// Gets the classification tree data service.
        /// </summary>
        public IClassificationTreeDataService ClassificationTreeDataService { get; }

        /// <summary>
        /// The session is handed to the base class, whose Session property every lookup and
        /// transaction below reads.
        /// </summary>
        public ClassificationObjectDataService(
            ILogger<ClassificationObjectDataService> logger,
            IClassificationTreeDataService classificationTreeDataService,
            ISession session)
            : base(session)
        {
            Logger = logger;
            ClassificationTreeDataService = classificationTreeDataService;
        }

        /// <inheritdoc/>
        public async Task UpdateClassId(IUpdateClassIdRequest request, CancellationToken cancellationToken)
        {
            // The lookup, the ClassId assignment and the optional recalculation all run inside the
            // delegate passed to DataService.Transaction with the current session.
            DataService.Transaction(Session, () =>
            {
                var apiClassifiable = Session.Objects.Get<IAbleToHaveClassId>(request.ToApiIdentifier());

                if (apiClassifiable == null)
                {
                    throw new DataNotFoundException();
                }

                // The class id is assigned first, so when ChangeIdsForExistingObjects is false
                // only this value changes and existing inheritors keep their unique ids.
                apiClassifiable.ClassId = request.ClassId;

                if (request.ChangeIdsForExistingObjects)
                {
                    // Перерасчет идентификаторов для существующих объектов
                    apiClassifiable.RecalculateUniqueIdForInheritors();
                }
            });
        }

        /// <inheritdoc/>
        public override async Task<IClassificationObject> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            // Awaiting a completed task only satisfies the async signature; the lookup and mapping
            // below run synchronously.
            await Task.CompletedTask;
            var apiObject = Session.Objects.Get(request.ToApiIdentifier());
            if (apiObject == null)
            {
                throw new DataNotFoundException();
            }

            return ClassificationObjectMapper.ToClassificationObject(apiObject);
        }

        /// <inheritdoc/>
        public async Task<IClassificationObject> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            var apiObject = Session.Objects.Locate(location);
            if (apiObject == null)
            {
                throw new DataNotFoundException();
            }

            return ClassificationObjectMapper.ToClassificationObject(apiObject);
        }

        /// <inheritdoc/>
        public async Task<IClassificationObject> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // Guid.Parse throws FormatException for a malformed string and ArgumentNullException
            // for null, before any lookup, so those errors surface instead of
            // DataNotFoundException.
            var id = Guid.Parse(uid);

            var apiObject = Session.Objects.Get<IAbleToHaveId>(id);
            if (apiObject == null)
            {
                throw new DataNotFoundException();
            }

            return ClassificationObjectMapper.ToClassificationObject(apiObject);
        }

        /// <inheritdoc/>
        public async Task<string> GetLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // A fresh classification tree is built on every call, and only the first node returned
            // by FindNodeRecursive is used when the object sits at several places in it.
            var treeNodes = Session.Objects.CreateClassificationTree().FindNodeRecursive(Session.Objects.Get(identifier.ToApiIdentifier()));

            if (treeNodes.Count == 0)
            {
                throw new DataNotFoundException();
            }

            // A node whose object cannot be located is a client error, not a missing object, hence
            // BadRequestException.
            if (treeNodes[0].NodeObject is not ILocateableApiObject locateableApiObject)
            {
                throw BadRequestException.NotLocateableObject();
            }

            return locateableApiObject.GetDefaultLocation();
        }

        /// <inheritdoc/>
        public async Task<IGetLocationsResponse> GetLocationsAsync(IGetLocationsRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // One tree is built and reused for all identifiers, and results keep the request
            // order. The first identifier that is missing or not locateable throws, so no partial
            // response is returned.
            var tree = Session.Objects.CreateClassificationTree();
            var response = new GetLocationsResponse();
            foreach (var identifier in request.Identifiers)
            {
                var treeNodes = tree.FindNodeRecursive(Session.Objects.Get(identifier.ToApiIdentifier()));

                if (treeNodes.Count == 0)
                {
                    throw new DataNotFoundException();
                }

                if (treeNodes[0].NodeObject is not ILocateableApiObject locateableApiObject)
                {
                    throw BadRequestException.NotLocateableObject();
                }

                response.Objects.Add(locateableApiObject.ToLocateableObject());
            }

            return response;
        }

        /// <inheritdoc/>
        public async Task<List<IClassificationObject>> GetParentGroupsAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
        {
            var apiObject = Session.Objects.Get(identifier.ToApiIdentifier());

            List<IBaseGroup> apiParentGroups;
            // Owners report their parent groups directly, and multi-cataloged items defer to their
            // GroupPropertyOwner, so both yield the owner's groups. A null lookup result matches
            // neither pattern and therefore also ends in the empty list.
            if (apiObject is IGroupPropertyOwner apiOwner)
            {
                apiParentGroups = apiOwner.ParentGroups.ToList();
            }
            else if (apiObject is IMultiCatalogedItem apiMultiCatalogedItem)
            {
                apiParentGroups = apiMultiCatalogedItem.GroupPropertyOwner.ParentGroups.ToList();
            }
            else
            {
                return new List<IClassificationObject>();
            }

            var parentGroups = new List<IClassificationObject>();
            foreach (var apiParentGroup in apiParentGroups)
            {
                var parentGroup = apiParentGroup.ToClassificationObject();
                parentGroups.Add(parentGroup);
            }

            return parentGroups;
        }

        /// <inheritdoc/>
        public async Task<List<List<INamedObject>>> GetMultiClassificationPathsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            IGroupPropertyOwner apiGroupPropertyOwner;

            // Only elements and documents are accepted; every other type id throws before any
            // lookup.
            if (request.TypeId == IdentifiableObjectType.Element)
            {
                var apiElement = Session.Objects.Get<IElement>(request.ToApiIdentifier())
                    ?? throw DataNotFoundException.Element();
                apiGroupPropertyOwner = apiElement;
            }
            else if (request.TypeId == IdentifiableObjectType.Document)
            {
                var apiDocument = Session.Objects.Get<IDocument>(request.ToApiIdentifier())
                    ?? throw DataNotFoundException.Document();
                apiGroupPropertyOwner = apiDocument;
            }
            else
            {
                throw new DataNotFoundException("Указанный объект не является элементом или документом");
            }

            var listOfPaths = new List<List<INamedObject>>();

            foreach (var baseGroup in apiGroupPropertyOwner.ParentGroups)
            {
                // The owner's own base group is skipped, so only additional classifications
                // produce paths. For example, an element whose home group is A and which is also
                // placed in B and C yields two paths.
                if (!baseGroup.Equals(apiGroupPropertyOwner.OwnerBaseGroup))
                {
                    // Each path is the group's ancestor chain from PathMapper, then the group
                    // itself, then the matching multi-cataloged item.
                    var path = PathMapper.GetPath(baseGroup);
                    var groupNamedObject = baseGroup.ToNamedObject();
                    path.Add(groupNamedObject);
                    // The item is matched by reference equality on GroupPropertyOwner. Parent
                    // groups that are neither element nor document groups throw.
                    var query = baseGroup switch
                    {
                        IGroup grp => grp.MultiCatalogedItems
                            .FirstOrDefault(x => x.GroupPropertyOwner == apiGroupPropertyOwner),
                        IDocumentGroup docGroup => docGroup.MultiCatalogedItems
                            .FirstOrDefault(x => x.GroupPropertyOwner == apiGroupPropertyOwner),
                        _ => throw new DataNotFoundException("Ошибка при поиске мультиклассифицированного объекта"),
                    };

                    var multiGroupNamedObject = query.ToNamedObject();

                    path.Add(multiGroupNamedObject);
                    listOfPaths.Add(path);
                }
            }

            return listOfPaths;
        }

        /// <inheritdoc/>
        public async Task<ILinkedElement> GetMultiClassificationElementsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            IGroupPropertyOwner apiPropertyOwner;

            // Elements and documents are fetched directly as owners, while a multi-classification
            // object is resolved to its owner. Asking by any of an owner's multi-cataloged items
            // therefore returns the same owner data.
            if (request.TypeId == IdentifiableObjectType.Element
                || request.TypeId == IdentifiableObjectType.Document)
            {
                apiPropertyOwner = Session.Objects.Get<IGroupPropertyOwner>(request.ObjectId.CreateApiIdentifier(request.TypeId));
            }
            else if (request.TypeId == IdentifiableObjectType.MultiClassificationObject)
            {
                var apiMultiCatalogedItem = Session.Objects.Get<IMultiCatalogedItem>(request.ObjectId.CreateApiIdentifier(request.TypeId));
                // The null-conditional turns a missing item into a null owner, which the check
                // below reports as GroupPropertyOwner not found.
                apiPropertyOwner = apiMultiCatalogedItem?.GroupPropertyOwner;
            }
            else
            {
                throw DataNotFoundException.InvalidType();
            }

            if (apiPropertyOwner == null)
            {
                throw DataNotFoundException.GroupPropertyOwner();
            }

            var res = apiPropertyOwner.ToLinkedElement();

            foreach (var baseGroup in apiPropertyOwner.ParentGroups)
            {
                if (!baseGroup.Equals(apiPropertyOwner.OwnerBaseGroup))
                {
                    var path = PathMapper.GetPath(baseGroup);
                    var groupNamedObject = baseGroup.ToNamedObject();
                    path.Add(groupNamedObject);

                    // Only IMultiGroup groups are searched for the item linking back to the owner;
                    // any other group kind gives null and throws. Unlike the paths method, the
                    // path here ends at the group and is attached to the item as its Path.
                    var multiGroup = baseGroup as IMultiGroup;
                    var multiCatalogedItem = baseGroup is IMultiGroup ?
                      multiGroup!.MultiCatalogedItems.FirstOrDefault(x => x.GroupPropertyOwner == apiPropertyOwner) :
                      null;

                    if (multiCatalogedItem == null)
                    {
                        throw DataNotFoundException.ApiObject();
                    }

                    var multiClassifiableObject = multiCatalogedItem.ToClassifiableObject();
                    multiClassifiableObject.Path = path;

                    res.MultiCatalogedItems.Add(multiClassifiableObject);
                }
            }

            return res;
        }

        /// <inheritdoc/>
        public async Task<List<IClassificationAccessRight>> GetAccessRightsAsync(IAccessRightsRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            var accessRights = new List<IClassificationAccessRight>();

            foreach (var identifier in request.Identifiers)
            {
                // Each identifier is tried first as a property owner and then as a structure item
                // with security. Identifiers matching neither are skipped silently, so the result
                // can be shorter than the request.
                var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(identifier.ObjectId.CreateApiIdentifier(identifier.TypeId));
                if (apiPropertyOwner != null)
                {
                    var accessRight = apiPropertyOwner.ToClassificationAccessRight();

                    accessRights.Add(accessRight);
                    continue;
                }

                var apiStructureItemWithSecurity = Session.Objects.Get<IStructureItemWithSecurity>(identifier.ObjectId.CreateApiIdentifier(identifier.TypeId));
                if (apiStructureItemWithSecurity == null)
                {
                    continue;
                }

                var rule = apiStructureItemWithSecurity.ToClassificationAccessRight();

                accessRights.Add(rule);
            }

            return accessRights;
        }
    }
}
