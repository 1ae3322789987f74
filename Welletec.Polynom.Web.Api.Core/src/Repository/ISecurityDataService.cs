/*
 * Declares the operations that grant, revoke, read and edit access rights on structure items,
 * catalogs, groups and concepts, plus a yes-or-no check of file read access. Rights are added and
 * removed by pairing the protected object with an access subject. Edits pass a right object for
 * the catalog, group or concept being changed.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The security data service of one user's API context.
/// </summary>
public interface ISecurityDataService : IDataService
{
    /// <summary>
    /// The writing members take a required cancellation token, while the reading members default
    /// theirs.
    /// </summary>
    Task AddRight(IIdentifiableObject structureItem, IIdentifiableObject accessSubject, CancellationToken cancellationToken);

    Task RemoveRight(IIdentifiableObject structureItem, IIdentifiableObject accessSubject, CancellationToken cancellationToken);

    Task<List<IRole>> GetRolesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IStructureRight>> GetCatalogSecurityRights(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task AddCatalogRight(IIdentifiableObject catalog, IIdentifiableObject accessSubject, CancellationToken cancellationToken);

    Task RemoveCatalogRight(IIdentifiableObject catalog, IIdentifiableObject accessSubject, CancellationToken cancellationToken);

    Task EditCatalogRightSettings(IIdentifiableObject catalog, IStructureRight right, CancellationToken cancellationToken);

    Task EditGroupRightSettings(IIdentifiableObject group, IGroupStructureRight structureRight, CancellationToken cancellationToken);

    Task<IGroupSecurity> GetGroupSecurityRights(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adding security for a concept returns the concept, whereas its removal and its edit return
    /// nothing.
    /// </summary>
    Task<IConcept> AddSecurityForConcept(IIdentifiableObject group, int conceptId, CancellationToken cancellationToken);

    Task RemoveSecurityForConcept(IIdentifiableObject group, int conceptId, CancellationToken cancellationToken);

    Task EditConceptRightSettings(IIdentifiableObject group, int conceptId, IConceptStructureRight right, CancellationToken cancellationToken);

    /// <summary>
    /// The read check takes plain object, type and concept ids rather than an identifiable object.
    /// </summary>
    Task<bool> CanReadFileAsync(int objectId, int typeId, int conceptId, CancellationToken cancellationToken = default);
}
