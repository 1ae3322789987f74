/*
 * Serves property definition groups from the session's object store and maps each found object to
 * the API model through ToPropertyDefinitionGroup. Reads find a group by request identifier, Guid
 * string or integer id, or list the child groups of the catalog or of one group. Writes first look
 * up their target and throw DataNotFoundException when it is absent. They then make the change
 * inside the base class's Transaction or BackgroundTransaction helpers on Session. Every method is
 * async in signature but awaits only a completed task, so its work runs synchronously.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Properties;

public class PropertyDefinitionGroupDataService(
    ILogger<PropertyDefinitionGroupDataService> logger,
    ISession session) :
    BaseDataService<IPropertyDefinitionGroup>(session),
    IPropertyDefinitionGroupDataService
{
    /// <summary>
    /// CreateAsync uses this name when the given name is null or "". A name of only spaces, such as
    /// " ", is kept, because IsNullOrEmpty does not treat whitespace as empty.
    /// </summary>
    private static readonly string DefaultGroupName = "Новая группа";

    public ILogger<PropertyDefinitionGroupDataService> Logger { get; } = logger;

    public override async Task<IPropertyDefinitionGroup> GetByIdAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        // The base lookup gets a converter to the API model. A null result becomes the
        // group-specific not-found exception instead of being returned.
        var propertyDefinitionGroup = await GetByIdentifierAsync<IPropDefGroup>(request,
            source => source.ToPropertyDefinitionGroup(), cancellationToken);
        return propertyDefinitionGroup ?? throw DataNotFoundException.PropertyDefinitionGroup();
    }

    public async Task<IPropertyDefinitionGroup> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Guid.Parse throws FormatException for a malformed uid and ArgumentNullException for
        // null, before the session is queried. A missing object raises a plain
        // DataNotFoundException, not the group-specific one the other lookups use.
        var guid = Guid.Parse(uid);
        var propDefGrp = Session.Objects.Get<IPropDefGroup>(guid);
        if (propDefGrp is null)
            throw new DataNotFoundException();
        return propDefGrp.ToPropertyDefinitionGroup();
    }

    public async Task<List<IPropertyDefinitionGroup>> GetAllInCatalogAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Only the catalog's direct groups are listed. Nested groups are reached through
        // GetByGroupAsync. An empty catalog yields an empty list.
        var catalog = Session.Objects.PropDefCatalog;
        var propertyDefinitionGroupData = new List<IPropertyDefinitionGroup>();
        foreach (var group in catalog.PropDefGroups)
        {
            var propertyDefinitionGroup = group.ToPropertyDefinitionGroup();
            propertyDefinitionGroupData.Add(propertyDefinitionGroup);
        }

        return propertyDefinitionGroupData;
    }

    public async Task<List<IPropertyDefinitionGroup>> GetByGroupAsync(int propertyDefinitionGroupId,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        // The integer id is turned into an API identifier tagged PROPDEFGROUP before the lookup.
        // Only that group's direct children are returned, and a group with none gives an empty
        // list.
        var propDeGr = Session
            .Objects
            .Get<IPropDefGroup>(propertyDefinitionGroupId.CreateApiIdentifier(IdentifiableObjectType.PROPDEFGROUP));
        if (propDeGr is null)
            throw DataNotFoundException.PropertyDefinitionGroup();

        var propertyDefinitionGroupData = new List<IPropertyDefinitionGroup>();
        foreach (var group in propDeGr.PropDefGroups)
        {
            var propertyDefinitionGroup = group.ToPropertyDefinitionGroup();
            propertyDefinitionGroupData.Add(propertyDefinitionGroup);
        }

        return propertyDefinitionGroupData;
    }

    public async Task<IPropertyDefinitionGroup> CreateAsync(IIdentifiableObject parentObject, string? groupName,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        if (string.IsNullOrEmpty(groupName))
            groupName = DefaultGroupName;

        // The parent is resolved as a generic group owner and then narrowed by type. Only a
        // catalog or a group can create children. Any other owner type reaches the default branch
        // and throws InvalidObjectTypeException.
        var propertyDefinitionParentGroup = Session.Objects.Get<IPropDefGroupOwner>(parentObject.ToApiIdentifier());
        if (propertyDefinitionParentGroup is null)
            throw DataNotFoundException.PropDefGroupOwner();

        IPropDefGroup group;

        switch (propertyDefinitionParentGroup)
        {
            case IPropDefCatalog catalog:
                // Creation runs inside Transaction, and the group it creates is what the lambda
                // returns.
                group = Transaction(Session, () => catalog.CreatePropDefGroup(groupName));
                break;
            case IPropDefGroup defGroup:
                group = Transaction(Session, () => defGroup.CreatePropDefGroup(groupName));
                break;
            default:
                throw new InvalidObjectTypeException(ErrorStrings.IncorrectPropDefGroupOwner);
        }

        return group.ToPropertyDefinitionGroup();
    }

    public async Task<IPropertyDefinitionGroup> UpdateGroupAsync(IUpdatePropertyDefinitionGroupRequest request,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        var propertyDefinitionGroup =
            Session.Objects.Get<IPropDefGroup>(request.ToApiIdentifier());
        if (propertyDefinitionGroup is null)
            throw DataNotFoundException.PropertyDefinitionGroup();

        // Each field is optional and is written only when HasValue is set. For example, a request
        // with Name set and Description absent renames the group and leaves its description as it
        // was. The returned model is built from the same object after this call.
        BackgroundTransaction(Session, () =>
        {
            if (request.Name.HasValue)
                propertyDefinitionGroup.Name = request.Name.Value;
            if (request.Description.HasValue)
                propertyDefinitionGroup.Description = request.Description.Value;
        }, cancellationToken);

        return propertyDefinitionGroup.ToPropertyDefinitionGroup();
    }

    /// <summary>
    /// Both delete methods call this inside BackgroundTransaction. An unknown id throws here
    /// instead of being skipped.
    /// </summary>
    private void DeletePropertyDefinitionGroup(int groupId)
    {
        var propertyDefinitionGroup =
            Session
                .Objects
                .Get<IPropDefGroup>(groupId.CreateApiIdentifier(IdentifiableObjectType.PROPDEFGROUP));
        if (propertyDefinitionGroup is null)
            throw DataNotFoundException.PropertyDefinitionGroup();

        propertyDefinitionGroup.Delete();
    }

    public async Task DeleteGroupAsync(int groupId, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        BackgroundTransaction(Session, () => { DeletePropertyDefinitionGroup(groupId); }, cancellationToken);
    }

    public async Task DeleteManyGroupsAsync(List<int> groupIds, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        // The whole list goes through one BackgroundTransaction call. An empty list deletes
        // nothing. A missing id throws during the loop, so the ids after it are never visited.
        BackgroundTransaction(Session, () =>
        {
            foreach (var groupId in groupIds)
            {
                DeletePropertyDefinitionGroup(groupId);
            }
        }, cancellationToken);
    }
}
