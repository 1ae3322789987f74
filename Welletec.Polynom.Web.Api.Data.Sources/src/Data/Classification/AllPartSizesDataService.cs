/*
 * Looks up an element group by the request's identifier and answers two questions about it:
 * whether the current user may use the feature on it, and what name, plain-text description and
 * first image describe it. Both methods wrap their work in the base class's Run with the caller's
 * cancellation token and read groups, property owners and security data from the shared Session. A
 * missing group makes either method throw DataNotFoundException.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

public class AllPartSizesDataService : DataService<IIdentifiableObject>, IAllPartSizesDataService
{
    private readonly IFileManagerService _fileManagerService;

    private ILogger<AllPartSizesDataService> Logger { get; }

    public AllPartSizesDataService(ILogger<AllPartSizesDataService> logger, IFileManagerService fileManagerService, ISession session) : base(session)
    {
        Logger = logger;
        _fileManagerService = fileManagerService;
    }

    public async Task<bool> IsAvailableAsync(IGetByIdRequest request, CancellationToken cancellationToken = new())
        =>
            await Run
            (
                () =>
                {
                    var group = Session.Objects.Get<IGroup>(CreateApiIdentifier(request));
                    // A missing group is reported as an exception, not as false, so callers cannot
                    // tell "not found" from "not allowed" by the return value alone.
                    if (group is null)
                    {
                        throw DataNotFoundException.ElementGroup();
                    }
                    var user = Session.SecurityManager.CurrentUser;
                    var allPermissions = Session.SecurityManager.AllPermissions;
                    // The LINQ query is deferred and runs only when FirstOrDefault is called below.
                    var canEditDirect = from permissionItem in allPermissions.SelectMany(c => c.PermissionItems)
                                        where user.Roles.Contains(permissionItem.Role) && permissionItem.Permission.Code == "@PermissionUseAllTypesizesTab"
                                        select permissionItem.Value;
                    var canEditLibrary = from permissionItem in allPermissions.SelectMany(c => c.PermissionItems)
                                         where user.Roles.Contains(permissionItem.Role) && permissionItem.Permission.Code == "@PermissionAddLibraryComponents"
                                         select permissionItem.Value;
                    // Only the first matching permission item's value counts, and FirstOrDefault
                    // yields false when the user's roles match none. For example, if the user's
                    // roles match items with values false and then true for the first code, that
                    // query gives false. The second query runs only when the group has an element
                    // factory and the first query gave false.
                    return group.HasElementFactory && (canEditDirect.FirstOrDefault() || canEditLibrary.FirstOrDefault());
                }, 
                cancellationToken
            );

    public async Task<IGetClassInfoResponse> GetClassInfoAsync(IGetByIdRequest request, CancellationToken cancellationToken = new())
        =>
            await Run
            (
                async () =>
                {
                    var group = Session.Objects.Get<IGroup>(CreateApiIdentifier(request));
                    if (group is null)
                    {
                        throw DataNotFoundException.ElementGroup();
                    }
                    // The same request is read again as a property owner to reach its image
                    // properties. The group itself supplies only the name and description.
                    var propertyObject = PropertyOwnerResponseMapper.ToPropertyOwnerResponse(Session.Objects.Get<IPropertyOwner>(request.ToApiIdentifier()));
                    var result = new GetClassInfoResponse
                    {
                        Name = group.Name,
                        Description = group.Description.ToPlainText()
                    };

                    var img = propertyObject.Values.ImageProperties.Value;
                    // Without image properties the response carries only the name and description.
                    if (img is null)
                        return result;

                    var image = img.FirstOrDefault();
                    // Only the first image is considered. It is attached when it has either a
                    // value or a body.
                    if (image.Value is not null || image.Body is not null)
                    {
                        // The file lookup is awaited before the image is set on the result.
                        await _fileManagerService.GetDownloadExistFileNameAsync(image.Value, image.Body, cancellationToken);
                        result.Image = image;
                    }
                    return result;
                }, 
                cancellationToken
            );
}
