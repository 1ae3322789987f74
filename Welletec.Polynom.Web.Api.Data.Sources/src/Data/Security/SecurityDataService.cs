/*
 * Reads and edits the access rights held on structure objects (references, catalogs, groups and
 * the per-concept settings inside groups), and answers whether the current user may read an
 * object's file. Each public method first turns client identifiers into session identifiers with
 * CreateApiIdentifier and looks them up in Session.Objects. When a lookup returns null, the method
 * throws a not-found exception; found roles and rights are mapped to client models with the mapper
 * classes. Changes are wrapped in delegates and handed to DataService.BackgroundTransaction with
 * the cancellation token. Adding and removing rights also goes through ExecuteAsyncOperation,
 * which blocks until the session's asynchronous operation finishes. Each method awaits an already
 * completed task, so its lookups and checks run synchronously on the calling thread.
 */
using System.Threading;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using IRole = Welletec.Polynom.Web.Api.Client.Interfaces.IRole;
using IStructureRight = Welletec.Polynom.Web.Api.Client.Interfaces.IStructureRight;
using IConcept = Welletec.Polynom.Web.Api.Client.Interfaces.IConcept;
using ApiRole = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole;
using ApiConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IdentifiableObjectType = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType;
using IGroupSecurity = Welletec.Polynom.Web.Api.Client.Interfaces.IGroupSecurity;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IReference = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference;
using ITicket = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;
using IViewpoint = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Security;

/// <summary>
/// The only state the methods share is the Session inherited from the base class, which is used for
/// object lookup, transactions and the current user.
/// </summary>
public class SecurityDataService : DataService<IIdentifiableObject>, ISecurityDataService
{
    private readonly ILogger<ISecurityDataService> _logger;

    public SecurityDataService(ILogger<ISecurityDataService> logger, ISession session)
        : base(session)
    {
        _logger = logger;
    }
    
    /// <summary>
    /// Выполняет ожидание жизненного цикла асинхронной операции и пробрасывает ошибку в основной поток, 
    /// если она возникла.
    /// </summary>
    /// <param name="func">Функция, возвращающая объект асинхронной операции.</param>
    private void ExecuteAsyncOperation(Func<IAsyncOperation> func)
    {
        // The operation is only created here; nothing runs until Start is called further down.
        var asyncOperation = func.Invoke();

        // The Finish handler sets this flag and the polling loop below reads it; the loop does not
        // end until the operation raises Finish.
        bool operationHasFinished = false;

        // The handler is attached before Start, so a Finish raised during Start is still caught
        // and the loop below can end.
        asyncOperation.Finish += (_, _) =>
        {
            operationHasFinished = true;
        };

        asyncOperation.Start();

        // Polls every 100 ms and blocks the calling thread until the operation finishes.
        while (!operationHasFinished)
        {
            Thread.Sleep(100);
        }

        // Only an operation that ended in the Exception state has its error rethrown to the
        // caller; other final states return normally.
        if (asyncOperation.OperationState == AsyncOperationState.Exception)
        {
            asyncOperation.RethrowException();
        }
    }

    /// <summary>
    /// Grants a role rights on a reference. The reference is resolved first and the role second, so
    /// if both are missing the caller gets the reference error.
    /// </summary>
    public async Task AddRight(
        IIdentifiableObject structureItem, 
        IIdentifiableObject accessSubject, 
        CancellationToken cancellationToken)
    {
        // Completes at once, so the whole method body runs on the caller's thread before the
        // returned task completes.
        await Task.CompletedTask;

        // The client TypeId is paired with ObjectId to build the session identifier; a wrong
        // TypeId produces a null lookup and the Reference not-found error.
        var apiReference = Session.Objects.Get<IReference>(structureItem.ObjectId.CreateApiIdentifier(structureItem.TypeId));

        if (apiReference == null)
        {
            throw DataNotFoundException.Reference();
        }
        
        var apiRole = Session.Objects.Get<ApiRole>(accessSubject.ObjectId.CreateApiIdentifier(accessSubject.TypeId));
        
        if (apiRole == null)
        {
            throw DataNotFoundException.Role();
        }

        // AddRightAsync is invoked inside the transaction delegate and waited for through
        // ExecuteAsyncOperation, so any error it raises is rethrown from within the transaction.
        DataService.BackgroundTransaction(Session, () => ExecuteAsyncOperation(() => apiReference.Security.AddRightAsync(apiRole)), cancellationToken);
    }

    /// <summary>
    /// Mirror of AddRight that calls RemoveRightAsync, with the same lookup order and errors.
    /// </summary>
    public async Task RemoveRight(
        IIdentifiableObject structureItem,
        IIdentifiableObject accessSubject, 
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var apiReference = Session.Objects.Get<IReference>(structureItem.ObjectId.CreateApiIdentifier(structureItem.TypeId));
        
        if (apiReference == null)
        {
            throw DataNotFoundException.Reference();
        }
        
        var apiRole = Session.Objects.Get<ApiRole>(accessSubject.ObjectId.CreateApiIdentifier(accessSubject.TypeId));
        
        if (apiRole == null)
        {
            throw DataNotFoundException.Role();
        }
        
        DataService.BackgroundTransaction(Session, () => ExecuteAsyncOperation(() => apiReference.Security.RemoveRightAsync(apiRole)), cancellationToken);
    }

    /// <summary>
    /// Returns the roles that hold rights on a reference, one entry per right, in the order of
    /// Security.Rights; a reference with no rights gives an empty list.
    /// </summary>
    public async Task<List<IRole>> GetRolesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiReference = Session.Objects.Get<IReference>(request.ObjectId.CreateApiIdentifier(request.TypeId));
        if (apiReference == null)
        {
            throw DataNotFoundException.Reference();
        }

        var rolesList = new List<IRole>();

        // A right whose subject cannot be resolved to a role aborts the whole call, so callers
        // never get a partial list.
        foreach (var right in apiReference.Security.Rights)
        {
            // Here the identifier is built from the subject's ObjectType, not from a client
            // TypeId.
            var apiRole = Session.Objects.Get<ApiRole>(right.Subject.ObjectId.CreateApiIdentifier(right.Subject.ObjectType));
            
            if (apiRole == null)
            {
                // Unlike the other methods, this throws a plain DataNotFoundException rather than
                // the Role variant.
                throw new DataNotFoundException();
            }

            var role = RoleMapper.ToRole(apiRole);
            // Roles stored as system objects are flagged so the client can tell them from
            // user-created roles.
            role.IsSystemObject = apiRole.StorageType == ObjectStorageType.System;

            rolesList.Add(role);
        }

        return rolesList;
    }

    /// <summary>
    /// Same walk as GetRolesAsync, but on a catalog, and it returns full right settings with the
    /// mapped role attached as subject.
    /// </summary>
    public async Task<List<IStructureRight>> GetCatalogSecurityRights(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiCatalogWithSecurity = Session.Objects.Get<ICatalogWithSecurity>(request.ObjectId.CreateApiIdentifier(request.TypeId));
        if (apiCatalogWithSecurity == null)
        {
            throw DataNotFoundException.CatalogWithSecurity();
        }

        var structureRights = new List<IStructureRight>();

        foreach (var right in apiCatalogWithSecurity.Security.Rights)
        {
            var apiRole = 
                Session.Objects.Get<ApiRole>(right.Subject.ObjectId.CreateApiIdentifier(right.Subject.ObjectType));
            
            if (apiRole == null)
            {
                throw DataNotFoundException.Role();
            }

            var role = RoleMapper.ToRole(apiRole);
            role.IsSystemObject = apiRole.StorageType == ObjectStorageType.System;
                    
            // The mapper copies the right's settings, then Subject is replaced with the role
            // mapped above, which carries the IsSystemObject flag.
            var structureRight = StructureRightMapper.ToStructureRight(right);
            structureRight.Subject = role;
                
            structureRights.Add(structureRight);
        }

        return structureRights;
    }

    /// <summary>
    /// Catalog version of AddRight: the catalog is resolved first, then the role, then the addition
    /// runs as a waited asynchronous operation inside a transaction.
    /// </summary>
    public async Task AddCatalogRight(
        IIdentifiableObject catalog, 
        IIdentifiableObject accessSubject, 
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiCatalogWithSecurity = 
            Session.Objects.Get<ICatalogWithSecurity>(catalog.ObjectId.CreateApiIdentifier(catalog.TypeId));
       
        if (apiCatalogWithSecurity == null)
        {
            throw DataNotFoundException.CatalogWithSecurity();
        }

        var apiRole = Session.Objects.Get<ApiRole>(accessSubject.ObjectId.CreateApiIdentifier(accessSubject.TypeId));
        
        if (apiRole == null)
        {
            throw DataNotFoundException.Role();
        }

        DataService.BackgroundTransaction(
            Session,
            () =>
            {
                ExecuteAsyncOperation(() => apiCatalogWithSecurity.Security.AddRightAsync(apiRole));
            }, 
            cancellationToken);
    }

    /// <summary>
    /// Catalog version of RemoveRight, with the same lookup order and error types as
    /// AddCatalogRight.
    /// </summary>
    public async Task RemoveCatalogRight(
        IIdentifiableObject catalog, 
        IIdentifiableObject accessSubject, 
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiCatalogWithSecurity = 
            Session.Objects.Get<ICatalogWithSecurity>(catalog.ObjectId.CreateApiIdentifier(catalog.TypeId));

        if (apiCatalogWithSecurity == null)
        {
            throw DataNotFoundException.CatalogWithSecurity();
        }

        var apiRole = Session.Objects.Get<ApiRole>(accessSubject.ObjectId.CreateApiIdentifier(accessSubject.TypeId));
        
        if (apiRole == null)
        {
            throw DataNotFoundException.Role();
        }

        DataService.BackgroundTransaction(
            Session,
            () =>
            {
                ExecuteAsyncOperation(() => apiCatalogWithSecurity.Security.RemoveRightAsync(apiRole));
            }, 
            cancellationToken);
    }

    /// <summary>
    /// Applies the Read, ReadWrite and CreatingDeleting values of a client right to the matching
    /// catalog right.
    /// </summary>
    public async Task EditCatalogRightSettings(
        IIdentifiableObject catalog, 
        IStructureRight right,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiCatalogWithSecurity =
            Session.Objects.Get<ICatalogWithSecurity>(catalog.ObjectId.CreateApiIdentifier(catalog.TypeId));
        
        if (apiCatalogWithSecurity == null)
        {
            throw DataNotFoundException.CatalogWithSecurity();
        }
        
        // Permission is checked before any right is searched for, so a user without edit rights
        // gets access denied even when the role has no right.
        if (!apiCatalogWithSecurity.Security.CurrentUserCanEditSecuritySettings)
        {
            throw new AccessDeniedException(ErrorStrings.LowRights);
        }
        
        // Matches on subject ObjectId and on the client TypeId cast to ObjectType; only the first
        // match is edited.
        var apiRight =
            apiCatalogWithSecurity.Security.Rights.FirstOrDefault(x =>
                x.Subject.ObjectId == right.Subject.ObjectId && x.Subject.ObjectType == (ObjectType)right.Subject.TypeId);
        
        if (apiRight == null)
        {
            throw new NotFoundException(ErrorStrings.CatalogPermissionForRoleNotFound);
        }

        DataService.BackgroundTransaction(
            Session,
            () =>
            {
                // Each flag is written only when it differs and the right allows changing it. A
                // flag that may not change keeps its old value and no error is raised, so the call
                // can succeed while leaving some values unchanged.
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
            },
            cancellationToken);
    }

    /// <summary>
    /// Group version of EditCatalogRightSettings that also handles the IsOverridden switch; a
    /// missing group raises the CatalogWithSecurity not-found error.
    /// </summary>
    public async Task EditGroupRightSettings(
        IIdentifiableObject group, 
        IGroupStructureRight structureRight, 
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiGroupWithSecurity =
            Session.Objects.Get<IGroupWithSecurity>(group.ObjectId.CreateApiIdentifier(group.TypeId));
        
        if (apiGroupWithSecurity == null)
        {
            throw DataNotFoundException.CatalogWithSecurity();
        }

        if (!apiGroupWithSecurity.Security.CurrentUserCanEditSecuritySettings)
        {
            throw new AccessDeniedException(ErrorStrings.LowRights);
        }

        var apiRight =
            apiGroupWithSecurity.Security.Rights.FirstOrDefault(x =>
                x.Subject.ObjectId == structureRight.Subject.ObjectId &&
                x.Subject.ObjectType == (ObjectType)structureRight.Subject.TypeId);

        if (apiRight == null)
        {
            throw new NotFoundException(ErrorStrings.CatalogPermissionForRoleNotFound);
        }

        DataService.BackgroundTransaction(
            Session,
            () =>
            {
                // IsOverridden is written before any flag, so switching it off still takes effect
                // even though the flags below are skipped.
                if (apiRight.IsOverridden != structureRight.IsOverridden)
                {
                    apiRight.IsOverridden = structureRight.IsOverridden;
                }

                // When the client right is not overridden, its flag values are ignored. For
                // example, IsOverridden false with Read true writes only IsOverridden.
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
            },
            cancellationToken);
    }
    
    /// <summary>
    /// Builds a two-level picture of a group's security: the group's own rights, and for each
    /// concept with its own security, that concept's rights. Every subject is resolved to a role.
    /// </summary>
    public async Task<IGroupSecurity> GetGroupSecurityRights(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        var apiGroupWithSecurity = Session.Objects.Get<IGroupWithSecurity>(request.ObjectId.CreateApiIdentifier(request.TypeId));
        
        if (apiGroupWithSecurity == null)
        {
            throw DataNotFoundException.CatalogWithSecurity();
        }

        var structureRights = new List<IGroupStructureRight>();

        foreach (var right in apiGroupWithSecurity.Security.Rights)
        {
            var apiRole = 
                Session.Objects.Get<ApiRole>(right.Subject.ObjectId.CreateApiIdentifier(right.Subject.ObjectType));
            
            if (apiRole == null)
            {
                throw DataNotFoundException.Role();
            }

            var role = RoleMapper.ToRole(apiRole);
            role.IsSystemObject = apiRole.StorageType == ObjectStorageType.System;
                    
            var structureRight = GroupRightMapper.ToGroupStructureRight(right);
            structureRight.Subject = role;
                
            structureRights.Add(structureRight);
        }

        // One entry is added per security concept, each holding the mapped concept and its rights;
        // a concept with no rights still appears, with an empty list.
        var conceptStructureSecurityList = new List<IConceptStructureSecurity>();
        
        foreach (var securityConcept in apiGroupWithSecurity.Security.SecurityConcepts)
        {
            var conceptSecurity = new Welletec.Polynom.Web.Api.Client.Models.ConceptStructureSecurity
            {
                Concept = ConceptMapper.ToConcept(securityConcept.Concept),
                Rights = new List<IConceptStructureRight>()
            };

            // A subject that does not resolve throws Role not-found here too, failing the whole
            // request instead of dropping the one concept.
            foreach (var right in securityConcept.Rights)
            {
                var apiRole =
                    Session.Objects.Get<ApiRole>(right.Subject.ObjectId.CreateApiIdentifier(right.Subject.ObjectType));

                if (apiRole == null)
                {
                    throw DataNotFoundException.Role();
                }

                var role = RoleMapper.ToRole(apiRole);
                role.IsSystemObject = apiRole.StorageType == ObjectStorageType.System;
                
                var conceptStructureRight = StructureConceptRightMapper.ToConceptStructureRight(right);
                conceptStructureRight.Subject = role;
                
                conceptSecurity.Rights.Add(conceptStructureRight);
            }
            
            conceptStructureSecurityList.Add(conceptSecurity);
        }
        
        
        // The result uses the concrete client model types, filled with the two lists built above.
        return new Welletec.Polynom.Web.Api.Client.Models.GroupSecurity
        {
            Rights = structureRights, 
            SecurityConcepts = conceptStructureSecurityList
        };
    }
    
    /// <summary>
    /// Adds per-concept security to a group after checking the group exists and that the user may
    /// edit its security, then looks up the concept.
    /// </summary>
    public async Task<IConcept> AddSecurityForConcept(
        IIdentifiableObject group, 
        int conceptId, 
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiGroupWithSecurity =
            Session.Objects.Get<IGroupWithSecurity>(group.ObjectId.CreateApiIdentifier(group.TypeId));
        
        if (apiGroupWithSecurity == null)
        {
            throw DataNotFoundException.CatalogWithSecurity();
        }
        
        if (!apiGroupWithSecurity.Security.CurrentUserCanEditSecuritySettings)
        {
            throw new AccessDeniedException(ErrorStrings.LowRights);
        }
        
        // The concept identifier always uses the Concept object type, so the caller passes only
        // the numeric id.
        var apiConcept = Session.Objects.Get<ApiConcept>(conceptId.CreateApiIdentifier(IdentifiableObjectType.Concept));

        if (apiConcept == null)
        {
            throw DataNotFoundException.Concept();
        }

        DataService.BackgroundTransaction(
            Session,
            () =>
            {
                apiGroupWithSecurity.Security.AddSecurityFor(apiConcept);
            },
            cancellationToken);

        // The concept is mapped from the object looked up above, not read back from the group's
        // security concepts.
        return ConceptMapper.ToConcept(apiConcept);
    }

    /// <summary>
    /// Removes a concept's own security from a group; the concept must already be among the group's
    /// security concepts, or NotFound is thrown.
    /// </summary>
    public async Task RemoveSecurityForConcept(IIdentifiableObject group, int conceptId, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiGroupWithSecurity =
            Session.Objects.Get<IGroupWithSecurity>(group.ObjectId.CreateApiIdentifier(group.TypeId));
        
        if (apiGroupWithSecurity == null)
        {
            throw DataNotFoundException.CatalogWithSecurity();
        }
        
        if (!apiGroupWithSecurity.Security.CurrentUserCanEditSecuritySettings)
        {
            throw new AccessDeniedException(ErrorStrings.LowRights);
        }

        // Matches on concept ObjectId only, and the concept object taken from this entry is the
        // one passed to RemoveSecurityFor.
        var securityConcept =
            apiGroupWithSecurity.Security.SecurityConcepts.FirstOrDefault(x => x.Concept.ObjectId == conceptId);

        if (securityConcept == null)
        {
            throw new NotFoundException(ErrorStrings.ConceptNotFound);
        }

        DataService.BackgroundTransaction(
            Session,
            () =>
            {
                apiGroupWithSecurity.Security.RemoveSecurityFor(securityConcept.Concept);
            },
            cancellationToken);
    }

    /// <summary>
    /// Edits one role's right inside a group's concept security. Unlike the catalog and group
    /// rights, concept rights have no CreatingDeleting flag here.
    /// </summary>
    public async Task EditConceptRightSettings(
        IIdentifiableObject group,
        int conceptId,
        IConceptStructureRight right,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiGroupWithSecurity =
            Session.Objects.Get<IGroupWithSecurity>(group.ObjectId.CreateApiIdentifier(group.TypeId));
        
        if (apiGroupWithSecurity == null)
        {
            throw DataNotFoundException.CatalogWithSecurity();
        }

        // The concept lookup comes before the permission check, so a missing concept is reported
        // as not found even to a user who lacks edit rights.
        var securityConcept =
            apiGroupWithSecurity.Security.SecurityConcepts.FirstOrDefault(x => x.Concept.ObjectId == conceptId);

        if (securityConcept == null)
        {
            throw new NotFoundException(ErrorStrings.ConceptNotFound);
        }
        
        if (!apiGroupWithSecurity.Security.CurrentUserCanEditSecuritySettings)
        {
            throw new AccessDeniedException(ErrorStrings.LowRights);
        }
        
        var apiRight =
            securityConcept.Rights.FirstOrDefault(x =>
                x.Subject.ObjectId == right.Subject.ObjectId && x.Subject.ObjectType == (ObjectType)right.Subject.TypeId);

        if (apiRight == null)
        {
            throw new NotFoundException(ErrorStrings.CatalogPermissionForRoleNotFound);
        }

        DataService.BackgroundTransaction(
            Session,
            () =>
            {
                if (apiRight.IsOverridden != right.IsOverridden)
                {
                    apiRight.IsOverridden = right.IsOverridden;
                }

                // As with group rights, a non-overridden right only updates IsOverridden, and its
                // Read and ReadWrite values are ignored.
                if (!right.IsOverridden)
                {
                    return;
                }
                
                if (apiRight.ReadWrite != right.ReadWrite && apiRight.CanChangeReadWrite)
                {
                    apiRight.ReadWrite = right.ReadWrite;
                }
                if (apiRight.Read != right.Read && apiRight.CanChangeRead)
                {
                    apiRight.Read = right.Read;
                }
            },
            cancellationToken);
    }
    
    /// <summary>
    /// Decides whether the current user may read the object. Only elements are checked against
    /// their owner group's rights; documents, viewpoints and tickets are always allowed, and any
    /// other type or an unknown object is refused.
    /// </summary>
    public async Task<bool> CanReadFileAsync(int objectId, int typeId, int conceptId, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The object is fetched untyped so the switch below can branch on its runtime interface.
        var obj = Session.Objects.Get(objectId.CreateApiIdentifier(typeId));

        if (obj == null)
        {
            return false;
        }
        
        IGroupWithSecurity owner;
        
        // Only the element branch reaches the rights check below; every other case has already
        // returned.
        switch (obj)
        {
            case IElement el:
                owner = el.OwnerGroup;
                break;
            case IDocument:
            case IViewpoint:
            case ITicket:
                return true;
            default:
                return false;
        }
        
        var roles = Session.SecurityManager.CurrentUser.Roles;
        // Grants reading when any owner-group right whose subject is among the user's roles has
        // Read or ReadWrite equal to true; no matching right means false.
        var canReadDocument = owner.Security.Rights.Any(x => roles.Contains(x.Subject) && (x.Read == true || x.ReadWrite == true));

        var canReadConcept = true;
        
        // A conceptId of zero or less skips the concept check, leaving canReadConcept true.
        if (conceptId > 0)
        {
            var conceptSecurity = owner.Security.SecurityConcepts.FirstOrDefault(x => x.Concept.ObjectId == conceptId);

            // A concept without its own security on the group adds no restriction, so reading
            // depends on the group rights alone.
            if (conceptSecurity == null)
            {
                canReadConcept = true;
            }
            else
            {
                // Uses the same rule as the group check, but on the concept's rights. For example,
                // a role with Read true on the group but false on the concept is refused.
                canReadConcept = conceptSecurity.Rights.Any(x => roles.Contains(x.Subject) && (x.Read == true || x.ReadWrite == true));
            }
        }
        
        // Both checks must pass, so the concept rights can only narrow what the group rights
        // allow.
        return canReadDocument && canReadConcept;
    }
}
