/*
 * Reads and changes access rights in a Polynom session for references, catalogs, groups and
 * concepts inside groups, and answers whether the current user may read an object. Each public
 * method runs its body off the caller's thread, either through Task.Run or the base Run helper. It
 * resolves the API object from an identifier built out of object id and type id, and throws a
 * not-found exception when that lookup returns null. Changes go through the base Transaction
 * helper. Adding and removing rights goes through ExecuteAsyncOperation, which blocks until the
 * API operation finishes. Read methods map each API right to a model and attach the subject as a
 * role model whose IsSystemObject comes from the role's storage type.
 */
using System.Linq;
using Welletec.Polynom.Api;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Api.Events;
using Welletec.Polynom.Web.Localization.Resources;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using IConceptStructureRight = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IConceptStructureRight;
using IRole = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IRole;
using IStructureRight = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IStructureRight;
using IConcept = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.IConcept;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Security;

/// <inheritdoc />
public class SecurityRepository : Repository<IIdentifiableObject>, ISecurityRepository
{
    private readonly ILogger<ISecurityRepository> _logger;

    /// <summary>
    /// Turns an API asynchronous operation into a blocking call: it creates the operation, waits
    /// for its Finish event by polling a captured flag every 100 ms, and then rethrows the
    /// operation's stored exception if it ended in the Exception state. The calling thread stays in
    /// the loop until Finish is raised, and the loop has no timeout or cancellation check. Callers
    /// therefore run it inside Task.Run so the wait occupies a worker thread rather than the
    /// request thread.
    /// </summary>
    private void ExecuteAsyncOperation(Func<IAsyncOperation> func)
    {
        var asyncOperation = func.Invoke();
        var operationHasFinished = false;
        // The handler is attached before Start so that a Finish raised during or right after Start
        // still sets the flag.
        asyncOperation.Finish += (sender, @event) =>
        {
            operationHasFinished = true;
        };
        asyncOperation.Start();
        while (!operationHasFinished)
        {
            Thread.Sleep(100);
        }
        // Only the Exception state is rethrown; any other final state returns normally to the
        // caller.
        if (asyncOperation.OperationState == AsyncOperationState.Exception)
        {
            asyncOperation.RethrowException();
        }
    }
    /// <summary>
    /// The session goes to the base repository, which exposes it as Session for every lookup and
    /// transaction here.
    /// </summary>
    public SecurityRepository(ILogger<ISecurityRepository> logger, ISession session) : base(session)
    {
        _logger = logger;
    }

    /// <inheritdoc />
    public async Task AddRight(IIdentifiableObject structureItem, IIdentifiableObject accessSubject,	CancellationToken cancellationToken)
	{
		// Both the reference and the role are resolved and null-checked before the transaction
		// starts, so a missing object throws DataNotFoundException without opening a transaction.
		// The role identifier uses the access subject's own TypeId.
		await Task.Run(() =>
		{
			var reference = Session.Objects.Get<IReference>(CreateApiIdentifier(structureItem.ObjectId, structureItem.TypeId));
			if (reference is null)
			{
				throw DataNotFoundException.Reference();
			}

			var role = Session.Objects.Get<Welletec.Polynom.Api.IRole>(CreateApiIdentifier(accessSubject.ObjectId, accessSubject.TypeId));
			if (role is null)
			{
				throw DataNotFoundException.Role();
			}

			// The blocking ExecuteAsyncOperation call runs inside the transaction body, so the
			// transaction covers the whole add operation up to its Finish event.
			Transaction(Session, () =>
			{
				ExecuteAsyncOperation(() => reference.Security.AddRightAsync(role));
			}, cancellationToken);
			
		}, cancellationToken);
	}

	/// <inheritdoc />
	public async Task RemoveRight(IIdentifiableObject structureItem, IIdentifiableObject accessSubject, CancellationToken cancellationToken)
	{
		// Mirror of AddRight: the same lookups and not-found exceptions, but the transaction
		// removes the role's right from the reference.
		await Task.Run(() =>
		{
			var reference = Session.Objects.Get<IReference>(CreateApiIdentifier(structureItem.ObjectId, structureItem.TypeId));
			if (reference is null)
			{
				throw DataNotFoundException.Reference();
			}

			var role = Session.Objects.Get<Welletec.Polynom.Api.IRole>(CreateApiIdentifier(accessSubject.ObjectId, accessSubject.TypeId));
			if (role is null)
			{
				throw DataNotFoundException.Role();
			}

			Transaction(Session, () =>
			{
				ExecuteAsyncOperation(() => reference.Security.RemoveRightAsync(role));
			}, cancellationToken);
		}, cancellationToken);
	}

    /// <inheritdoc />
    public async Task<List<IRole>> GetRolesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Returns one role model per right on the reference, in the order of Security.Rights; a
        // reference without rights gives an empty list.
        return await Task.Run<List<IRole>>(() =>
        {
            var reference = Session.Objects.Get<IReference>(CreateApiIdentifier(request.ObjectId, request.TypeId));
            if (reference == null)
            {
                throw DataNotFoundException.Reference();
            }

            var result = new List<IRole>();
            var structureRights = reference.Security.Rights;
            foreach (var structureRight in structureRights)
            {
                // The role identifier is built from the right's subject, using its ObjectType
                // rather than a model TypeId.
                var role = Session.Objects.Get<Welletec.Polynom.Api.IRole>(CreateApiIdentifier(structureRight.Subject.ObjectId, structureRight.Subject.ObjectType));
                if (role is null)
                {
                    // Here a missing role throws a plain DataNotFoundException, unlike the other
                    // methods, which use the Role factory.
                    throw new DataNotFoundException();
                }

                var item = RoleMapper.ToRole(role);
                item.IsSystemObject = role.StorageType == ObjectStorageType.System;

                result.Add(item);
            }
            return result;
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<List<IStructureRight>> GetCatalogSecurityRights(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Builds one structure-right model per catalog right and replaces its subject with a role
        // model looked up in the session. A single missing role aborts the whole call, so no
        // partial list is returned.
        return await Task.Run<List<IStructureRight>>(() =>
        {
            var catalogWithSecurity = Session.Objects.Get<ICatalogWithSecurity>(CreateApiIdentifier(request.ObjectId, request.TypeId));
            if (catalogWithSecurity == null)
            {
                throw DataNotFoundException.CatalogWithSecurity();
            }

            var result = new List<IStructureRight>();
            var structureRights = catalogWithSecurity.Security.Rights;
            foreach (var structureRight in structureRights)
            {
                var role = Session.Objects.Get<Welletec.Polynom.Api.IRole>(CreateApiIdentifier(structureRight.Subject.ObjectId, structureRight.Subject.ObjectType));
                if (role is null)
                {
                    throw DataNotFoundException.Role();
                }

                var roleModel = RoleMapper.ToRole(role);
                roleModel.IsSystemObject = role.StorageType == ObjectStorageType.System;

                // The mapper produces the right's flags; Subject is then overwritten with the role
                // model built just above.
                var item = StructureRightMapper.ToStructureRight(structureRight);
                item.Subject = roleModel;
                result.Add(item);
            }
            return result;
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task AddCatalogRight(IIdentifiableObject catalog, IIdentifiableObject accessSubject, CancellationToken cancellationToken)
    {
        // Same flow as AddRight, but the target is resolved as a catalog with security, and a
        // missing catalog throws the CatalogWithSecurity not-found exception.
        await Task.Run(() =>
        {
            var catalogWithSecurity = Session.Objects.Get<ICatalogWithSecurity>(CreateApiIdentifier(catalog.ObjectId, catalog.TypeId));
            if (catalogWithSecurity == null)
            {
                throw DataNotFoundException.CatalogWithSecurity();
            }

            var role = Session.Objects.Get<Welletec.Polynom.Api.IRole>(CreateApiIdentifier(accessSubject.ObjectId, accessSubject.TypeId));
            if (role is null)
            {
                throw DataNotFoundException.Role();
            }

            Transaction(Session, () =>
            {
                ExecuteAsyncOperation(()=>catalogWithSecurity.Security.AddRightAsync(role));
            }, cancellationToken);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task RemoveCatalogRight(IIdentifiableObject catalog, IIdentifiableObject accessSubject, CancellationToken cancellationToken)
    {
        // Same flow as RemoveRight, applied to a catalog with security instead of a reference.
        await Task.Run(() =>
        {
            var catalogWithSecurity = Session.Objects.Get<ICatalogWithSecurity>(CreateApiIdentifier(catalog.ObjectId, catalog.TypeId));
            if (catalogWithSecurity == null)
            {
                throw DataNotFoundException.CatalogWithSecurity();
            }

            var role = Session.Objects.Get<Welletec.Polynom.Api.IRole>(CreateApiIdentifier(accessSubject.ObjectId, accessSubject.TypeId));
            if (role is null)
            {
                throw DataNotFoundException.Role();
            }

            Transaction(Session, () =>
            {
                ExecuteAsyncOperation(()=>catalogWithSecurity.Security.RemoveRightAsync(role));
            }, cancellationToken);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task EditCatalogRightSettings(IIdentifiableObject catalog, IStructureRight right, CancellationToken cancellationToken)
    {
        // Updates the flags of one existing catalog right. It checks in order: the catalog exists,
        // the current user may edit security settings, then a right for the given subject exists.
        await Task.Run(() =>
        {
            var catalogWithSecurity = Session.Objects.Get<ICatalogWithSecurity>(CreateApiIdentifier(catalog.ObjectId, catalog.TypeId));
            if (catalogWithSecurity == null)
            {
                throw DataNotFoundException.CatalogWithSecurity();
            }

            if (!catalogWithSecurity.Security.CurrentUserCanEditSecuritySettings)
            {
                throw new AccessDeniedException(ErrorStrings.LowRights);
            }

            // The right is matched on subject object id and type, with the model's TypeId cast to
            // the API ObjectType; the first match is used.
            var apiRight = catalogWithSecurity.Security.Rights.FirstOrDefault(x => x.Subject.ObjectId == right.Subject.ObjectId && x.Subject.ObjectType == (ObjectType)right.Subject.TypeId);
            if (apiRight == null)
            {
                throw new NotFoundException(ErrorStrings.CatalogPermissionForRoleNotFound);
            }

            Transaction(Session, () =>
            {
                // Each flag is written only when it differs and the API reports it as changeable.
                // A differing but locked flag is skipped silently. Example: request Read = true,
                // current Read = false, CanChangeRead = false, so Read stays false and no
                // exception is raised.
                if (apiRight.CreatingDeleting != right.CreatingDeleting && apiRight.CanChangeCreatingDeleting)
                {
                    apiRight.CreatingDeleting = right.CreatingDeleting;
                }

                if (apiRight.ReadWrite != right.ReadWrite && apiRight.CanChangeReadWrite)
                {
                    apiRight.ReadWrite = right.ReadWrite;
                }

                if (apiRight.Read != right.Read && apiRight.CanChangeRead)
                {
                    apiRight.Read = right.Read;
                }
            }, cancellationToken);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task EditGroupRightSettings(IIdentifiableObject group, IGroupStructureRight structureRight, CancellationToken cancellationToken)
    {
        // Group counterpart of EditCatalogRightSettings. A missing group throws the same
        // CatalogWithSecurity not-found exception, and the right is matched the same way, by
        // subject id and cast type.
        await Task.Run(() =>
        {
            var catalogWithSecurity = Session.Objects.Get<IGroupWithSecurity>(CreateApiIdentifier(group.ObjectId, group.TypeId));
            if (catalogWithSecurity == null)
            {
                throw DataNotFoundException.CatalogWithSecurity();
            }

            if (!catalogWithSecurity.Security.CurrentUserCanEditSecuritySettings)
            {
                throw new AccessDeniedException(ErrorStrings.LowRights);
            }

            var apiRight = catalogWithSecurity.Security.Rights.FirstOrDefault(x => x.Subject.ObjectId == structureRight.Subject.ObjectId && x.Subject.ObjectType == (ObjectType)structureRight.Subject.TypeId);
            if (apiRight == null)
            {
                throw new NotFoundException(ErrorStrings.CatalogPermissionForRoleNotFound);
            }

            Transaction(Session, () =>
            {
                // IsOverridden is synced first because it decides whether the remaining flags are
                // applied.
                if (apiRight.IsOverridden != structureRight.IsOverridden)
                {
                    apiRight.IsOverridden = structureRight.IsOverridden;
                }

                // When the request turns the override off, the method leaves after that change.
                // Example: IsOverridden = false with Read = true writes only IsOverridden, and
                // Read in the request is ignored.
                if (!structureRight.IsOverridden)
                {
                    return;
                }

                if (apiRight.CreatingDeleting != structureRight.CreatingDeleting && apiRight.CanChangeCreatingDeleting)
                {
                    apiRight.CreatingDeleting = structureRight.CreatingDeleting;
                }

                if (apiRight.ReadWrite != structureRight.ReadWrite && apiRight.CanChangeReadWrite)
                {
                    apiRight.ReadWrite = structureRight.ReadWrite;
                }

                if (apiRight.Read != structureRight.Read && apiRight.CanChangeRead)
                {
                    apiRight.Read = structureRight.Read;
                }
            }, cancellationToken);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IGroupSecurity> GetGroupSecurityRights(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Collects two parts for a group: its own rights with role subjects, and, for each concept
        // that has its own security on the group, that concept's rights with role subjects.
        return await Task.Run<GroupSecurity>(() =>
        {
            var groupWithSecurity = Session.Objects.Get<IGroupWithSecurity>(CreateApiIdentifier(request.ObjectId, request.TypeId));
            if (groupWithSecurity == null)
            {
                throw DataNotFoundException.CatalogWithSecurity();
            }

            var groupRights = new List<IGroupStructureRight>();
            var structureRights = groupWithSecurity.Security.Rights;
            foreach (var structureRight in structureRights)
            {
                var role = Session.Objects.Get<Welletec.Polynom.Api.IRole>(CreateApiIdentifier(structureRight.Subject.ObjectId, structureRight.Subject.ObjectType));
                if (role is null)
                {
                    throw DataNotFoundException.Role();
                }

                var roleModel = RoleMapper.ToRole(role);
                roleModel.IsSystemObject = role.StorageType == ObjectStorageType.System;

                var item = GroupRightMapper.ToGroupStructureRight(structureRight);
                item.Subject = roleModel;
                groupRights.Add(item);

            }

            // One ConceptStructureSecurity entry is created per security concept, and its Rights
            // list is filled right after creation.
            var securityConcepts = new List<IConceptStructureSecurity>();
            foreach (var securityConcept in groupWithSecurity.Security.SecurityConcepts)
            {
                var model = new ConceptStructureSecurity
                {
                    Concept = ConceptMapper.ToConcept(securityConcept.Concept),
                    Rights = new List<IConceptStructureRight>()
                };
                foreach (var right in securityConcept.Rights)
                {
                    // As for group rights, a missing role in any concept right throws and discards
                    // everything gathered so far.
                    var role = Session.Objects.Get<Welletec.Polynom.Api.IRole>(CreateApiIdentifier(right.Subject.ObjectId, right.Subject.ObjectType));
                    if (role is null)
                    {
                        throw DataNotFoundException.Role();
                    }

                    var roleModel = RoleMapper.ToRole(role);
                    roleModel.IsSystemObject = role.StorageType == ObjectStorageType.System;

                    var item = StructureConceptRightMapper.ToConceptStructureRight(right);
                    item.Subject = roleModel;
                    model.Rights.Add(item);
                }
                securityConcepts.Add(model);
            }

            return new GroupSecurity
            {
                Rights = groupRights,
                SecurityConcepts = securityConcepts
            };
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IConcept> AddSecurityForConcept(IIdentifiableObject group, int conceptId, CancellationToken cancellationToken)
    {
        // Switches on separate security for a concept within a group, after checking that the
        // group exists, that the user may edit settings, and that the concept exists in the
        // session.
        return await Task.Run<IConcept>(() =>
        {
            var groupWithSecurity = Session.Objects.Get<IGroupWithSecurity>(CreateApiIdentifier(group.ObjectId, group.TypeId));
            if (groupWithSecurity == null)
            {
                throw DataNotFoundException.CatalogWithSecurity();
            }

            if (!groupWithSecurity.Security.CurrentUserCanEditSecuritySettings)
            {
                throw new AccessDeniedException(ErrorStrings.LowRights);
            }

            // The concept id alone is paired with the Concept object type to build the identifier.
            var concept = Session.Objects.Get<Welletec.Polynom.Api.IConcept>(CreateApiIdentifier(conceptId, IdentifiableObjectType.Concept));
            if (concept == null)
            {
                throw DataNotFoundException.Concept();
            }

            Transaction(Session, () =>
            {
                groupWithSecurity.Security.AddSecurityFor(concept);
            }, cancellationToken);
            // The mapped concept is returned after the transaction body has run, using the API
            // object that was looked up before it.
            return ConceptMapper.ToConcept(concept);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task RemoveSecurityForConcept(IIdentifiableObject group, int conceptId, CancellationToken cancellationToken)
    {
        // Switches off a concept's separate security within a group; the edit-permission check
        // comes before the concept search.
        await Task.Run(() =>
        {
            var groupWithSecurity = Session.Objects.Get<IGroupWithSecurity>(CreateApiIdentifier(group.ObjectId, group.TypeId));
            if (groupWithSecurity == null)
            {
                throw DataNotFoundException.CatalogWithSecurity();
            }

            if (!groupWithSecurity.Security.CurrentUserCanEditSecuritySettings)
            {
                throw new AccessDeniedException(ErrorStrings.LowRights);
            }

            // The concept is searched only among concepts that already have security on this
            // group. A concept that exists but has no entry here yields ConceptNotFound.
            var securityConcept = groupWithSecurity.Security.SecurityConcepts.FirstOrDefault(x => x.Concept.ObjectId == conceptId);
            if (securityConcept == null)
            {
                throw new NotFoundException(ErrorStrings.ConceptNotFound);
            }

            Transaction(Session, () =>
            {
                // The API concept taken from the security entry is passed, not one looked up by
                // id.
                groupWithSecurity.Security.RemoveSecurityFor(securityConcept.Concept);
            }, cancellationToken);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task EditConceptRightSettings(IIdentifiableObject group, int conceptId, IConceptStructureRight right, CancellationToken cancellationToken)
    {
        // Edits one role's right inside a concept's security on a group. Here the concept is
        // looked up before the permission check, so a missing entry reports ConceptNotFound even
        // for a user who may not edit.
        await Task.Run(() =>
        {
            var groupWithSecurity = Session.Objects.Get<IGroupWithSecurity>(CreateApiIdentifier(group.ObjectId, group.TypeId));
            if (groupWithSecurity == null)
            {
                throw DataNotFoundException.CatalogWithSecurity();
            }
            var securityConcept = groupWithSecurity.Security.SecurityConcepts.FirstOrDefault(x => x.Concept.ObjectId == conceptId);
            if (securityConcept == null)
            {
                throw new NotFoundException(ErrorStrings.ConceptNotFound);
            }
            if (!groupWithSecurity.Security.CurrentUserCanEditSecuritySettings)
            {
                throw new AccessDeniedException(ErrorStrings.LowRights);
            }

            var apiRight = securityConcept.Rights.FirstOrDefault(x => x.Subject.ObjectId == right.Subject.ObjectId && x.Subject.ObjectType == (ObjectType)right.Subject.TypeId);
            if (apiRight == null)
            {
                throw new NotFoundException(ErrorStrings.CatalogPermissionForRoleNotFound);
            }

            Transaction(Session, () =>
            {
                if (apiRight.IsOverridden != right.IsOverridden)
                {
                    apiRight.IsOverridden = right.IsOverridden;
                }

                // The same override rule applies as for group rights: with IsOverridden false,
                // only that flag is synced and the request's ReadWrite and Read are ignored.
                if (!right.IsOverridden)
                {
                    return;
                }

                // Concept rights have only ReadWrite and Read; there is no CreatingDeleting step
                // here.
                if (apiRight.ReadWrite != right.ReadWrite && apiRight.CanChangeReadWrite)
                {
                    apiRight.ReadWrite = right.ReadWrite;
                }

                if (apiRight.Read != right.Read && apiRight.CanChangeRead)
                {
                    apiRight.Read = right.Read;
                }
            }, cancellationToken);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<bool> CanReadFileAsync(int objectId, int typeId, int conceptId, CancellationToken cancellationToken = default)
    {
        // Answers false for an unknown object instead of throwing. Element objects are checked
        // against the security of their owning group.
        return await Run(() =>
        {
            var obj = Session.Objects.Get(CreateApiIdentifier(objectId, typeId));
            if (obj == null)
            {
                return false;
            }
            
            IGroupWithSecurity group;
            // Only elements go on to the rights check. Documents, viewpoints and tickets are
            // allowed without a check, and any other object type is refused.
            switch (obj)
            {
                case IElement element:
                    group = element.OwnerGroup;
                    break;
                
                case IDocument:
                case IViewpoint:
                case ITicket:
                    return true;
                default:
                    return false;
            }
                
            var roles = Session.SecurityManager.CurrentUser.Roles;
            // Readable when any right on the group names one of the current user's roles and has
            // Read or ReadWrite equal to true.
            var mayRead = group.Security.Rights.Any(x => roles.Contains(x.Subject) && (x.Read == true || x.ReadWrite == true));
            var conceptAllowsRead = true;
            // A conceptId of zero or less skips the concept check, so the result depends only on
            // the group rights.
            if (conceptId > 0)
            {
                var structureConceptSecurity = group.Security.SecurityConcepts.FirstOrDefault(x => x.Concept.ObjectId == conceptId);
                // A concept with no security entry on the group does not restrict reading;
                // otherwise one of the user's roles needs Read or ReadWrite there too. Example:
                // the group grants Read to role A, the user has A, and concept 7 grants Read only
                // to role B, so the result is false.
                conceptAllowsRead = structureConceptSecurity is null || structureConceptSecurity.Rights.Any(x => roles.Contains(x.Subject) && (x.Read == true || x.ReadWrite == true));
            }
            // Both conditions must hold, so a concept right alone never grants reading without a
            // group right.
            return mayRead && conceptAllowsRead;
        }, cancellationToken);
    }
}
