/*
 * Reads classification objects from the session's object store and maps them into the web API's
 * classification object model. Each public method wraps its lookup in Run with the caller's
 * cancellation token, and lookups that find nothing throw DataNotFoundException. Objects can be
 * found by identifier request, location string or uid. For a given identifier, the repository also
 * resolves its default location, its extra locations and its parent groups. The default location
 * is found through a classification tree built for elements, document catalogs and their locatable
 * forms.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification;

public class ClassificationObjectRepository(ILogger<ClassificationObjectRepository> logger,
    IClassificationTreeRepository classificationTreeRepository,
    ISession session
    ) : BaseRepository<IClassificationObject>(session), IClassificationObjectRepository
{
    public ILogger<ClassificationObjectRepository> Logger { get; } = logger;
    public IClassificationTreeRepository ClassificationTreeRepository { get; } = classificationTreeRepository;

    public override async Task<IClassificationObject> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var obj = Session.Objects.Get(request.ToApiIdentifier());
            if (obj is null)
            {
                throw new DataNotFoundException();
            }
            return ClassificationObjectMapper.ToClassificationObject(obj);
        }, cancellationToken);
    }

    public async Task<IClassificationObject> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var obj = Session.Objects.Locate(location);
            if (obj is null)
            {
                throw new DataNotFoundException();
            }
            return ClassificationObjectMapper.ToClassificationObject(obj);
        }, cancellationToken);
    }

    public async Task<IClassificationObject> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // Guid.Parse throws FormatException for a uid that is not a GUID string and
            // ArgumentNullException for null, so those errors surface instead of
            // DataNotFoundException.
            var guid = Guid.Parse(uid);
            var obj = Session.Objects.Get<IAbleToHaveId>(guid);
            if (obj is null)
            {
                throw new DataNotFoundException();
            }
            return ClassificationObjectMapper.ToClassificationObject(obj);
        }, cancellationToken);
    }

    public async Task<string> GetLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // The tree searched below includes only these four kinds of node: elements and
            // document catalogs, each in plain and locatable form.
            var tree = Session.Objects.CreateClassificationTree(ClassificationTreeOptions.Elements | ClassificationTreeOptions.LocatableElements | ClassificationTreeOptions.LocatableDocumentCatalogs | ClassificationTreeOptions.DocumentCatalogs);
            var objects = tree.FindNodeRecursive(Session.Objects.Get(CreateApiIdentifier(identifier)));
            // Only the first matching node is used, and its object must implement
            // ILocateableApiObject to provide a default location; otherwise the request is
            // rejected as a bad request.
            if (objects.Count == 0) throw new DataNotFoundException();
            if (objects[0].NodeObject is not ILocateableApiObject)
                throw BadRequestException.NotLocateableObject();
            return ((ILocateableApiObject)objects[0].NodeObject).GetDefaultLocation();
        }, cancellationToken);
    }

    public async Task<List<string>> GetExtraLocationsAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var obj = Session.Objects.Get<IElement>(CreateApiIdentifier(identifier));
            if (obj is null)
            {
                throw new DataNotFoundException();
            }
            // Each extra location is reduced to its Value string, so an element without extra
            // locations gives an empty list rather than an error.
            return obj.ExtraLocations.Select(x => x.Value).ToList();
        }, cancellationToken);
    }

    public async Task<List<IClassificationObject>> GetParentGroupsAsync(IIdentifiableObject identifier,
        CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var obj = Session.Objects.Get(CreateApiIdentifier(identifier));
            List<IBaseGroup> parentGroups;
            // A type pattern never matches null, so an identifier that resolves to nothing yields
            // an empty list rather than an error. The same holds for an object that is neither a
            // group owner nor multi-cataloged.
            if (obj is IGroupPropertyOwner gpo)
            {
                parentGroups = gpo.ParentGroups.ToList();
            }
            else if (obj is IMultiCatalogedItem multiCataloged)
            {
                // Multi-cataloged items hold their groups through a separate GroupPropertyOwner,
                // so their parents are read from there instead of from the item itself.
                parentGroups = multiCataloged.GroupPropertyOwner.ParentGroups.ToList();
            }
            else
            {
                return [];
            }
            var list = new List<IClassificationObject>();
            foreach (var item in parentGroups)
            {
                // Each parent group is mapped one by one, keeping the order in which ParentGroups
                // lists them.
                var group = ClassificationObjectMapper.ToClassificationObject(item);
                list.Add(group);
            }

            return list;
        }, cancellationToken);
    }
}
