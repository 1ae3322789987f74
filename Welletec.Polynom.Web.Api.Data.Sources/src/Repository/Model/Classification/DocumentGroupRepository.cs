using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Statistics;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Document;
using Welletec.Polynom.Web.Api.Data.Models.Statistics;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ApiDocumentCatalog = Welletec.Polynom.Api.IDocumentCatalog;
using ApiDocumentGroup = Welletec.Polynom.Api.IDocumentGroup;
using IDocumentGroup = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification.IDocumentGroup;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification;

public class DocumentGroupRepository : LocateableObjectRepository<IDocumentGroup>, IDocumentGroupRepository
{
    private readonly ILogger<DocumentGroupRepository> _logger;

    public DocumentGroupRepository(ILogger<DocumentGroupRepository> logger, ISession session) : base(session)
    {
        _logger = logger;
    }

    /// <summary>
    /// Resolves the identifier through the base helper with the group mapper and throws on a
    /// missing result, so callers never get null despite the nullable return type.
    /// </summary>
    public override async Task<IDocumentGroup?> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var documentGroup = await GetByIdentifierAsync<ApiDocumentGroup>(request, source => source.ToDocumentGroup(), cancellationToken);
        if (documentGroup == null) throw DataNotFoundException.DocumentCatalog();
        return documentGroup;
    }

    public async Task<IDocumentGroup?> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        var documentGroup = await GetByUidAsync<ApiDocumentGroup>(uid, source => source.ToDocumentGroup(), cancellationToken);
        if (documentGroup == null) throw DataNotFoundException.DocumentCatalog();
        return documentGroup;
    }

    /// <summary>
    /// Resolves the group by its location string. A missing result throws the same exception as the
    /// identifier and uid lookups.
    /// </summary>
    public override async Task<IDocumentGroup?> GetByLocationAsync(string location,
        CancellationToken cancellationToken = default)
    {
        var documentGroup = await GetLocateableObjectAsync<ApiDocumentGroup>(location, source => source.ToDocumentGroup(), cancellationToken);
        if (documentGroup == null) throw DataNotFoundException.DocumentCatalog();
        return documentGroup;
    }

    /// <summary>
    /// Returns only the direct child groups of the requested group, one level deep. A missing
    /// parent throws, while a parent whose child collection is null or empty yields an empty list.
    /// </summary>
    public async Task<List<IDocumentGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var group = Session.Objects.Get<ApiDocumentGroup>(request.ToApiIdentifier());
            if (group == null) throw DataNotFoundException.DocumentGroup();
            if (group.DocumentGroups is null || group.DocumentGroups?.Count == 0) return new List<IDocumentGroup>();
            return group.DocumentGroups.Select(i => i.ToDocumentGroup()).ToList();
        }, cancellationToken);
    }

    /// <summary>
    /// Unlike GetByGroupAsync, a catalog that cannot be found yields an empty list instead of an
    /// exception. Only the catalog's top-level groups are mapped.
    /// </summary>
    public async Task<List<IDocumentGroup>> GetByCatalogAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var rootGroup = Session.Objects.Get<ApiDocumentCatalog>(request.ToApiIdentifier());
            if (rootGroup == null) return new List<IDocumentGroup>();
            return rootGroup.DocumentGroups.Select(i => i.ToDocumentGroup()).ToList();
        }, cancellationToken);
    }

    /// <summary>
    /// Walks every descendant depth-first. Each child's document count is added to AllObjectsCount,
    /// and each level's direct child count is added to SubGroupsCount. Example: a root with
    /// children A (3 documents, one child C with 1 document) and B (no documents or children) adds
    /// 3+1+0=4 documents and 1+2=3 subgroups.
    /// </summary>
    private static void FillSubGroupsInfo(ApiDocumentGroup documentGroup, GroupStatistics groupStatistics)
    {
        foreach (var documentGroupValue in documentGroup.DocumentGroups)
        {
            groupStatistics.AllObjectsCount += documentGroupValue.Documents.Count;
            FillSubGroupsInfo(documentGroupValue, groupStatistics);
        }

        groupStatistics.SubGroupsCount += documentGroup.DocumentGroups.Count;
    }

    /// <summary>
    /// GroupsCount and ObjectsCount describe the group's own level only. AllObjectsCount starts at
    /// the group's own documents and grows with FillSubGroupsInfo. For the example above with 2
    /// root documents, that gives GroupsCount 2, ObjectsCount 2 and AllObjectsCount 6.
    /// </summary>
    public async Task<IGroupStatistics> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var documentGroup = Session.Objects.Get<ApiDocumentGroup>(request.ToApiIdentifier());
            if (documentGroup == null) throw DataNotFoundException.DocumentGroup();

            var groupStatistics = new GroupStatistics
            {
                GroupsCount = documentGroup.DocumentGroups.Count,
                ObjectsCount = documentGroup.Documents.Count,
                AllObjectsCount = documentGroup.Documents.Count
            };
            FillSubGroupsInfo(documentGroup, groupStatistics);

            return groupStatistics;
        }, cancellationToken);
    }

    public async Task<IDocumentGroup> CreateAsync(ICreateDocumentGroupRequest request, CancellationToken cancellationToken = default)
    {
        return await Repository.TransactionAsync(Session, () =>
        {
            // The parent is fetched untyped because both a catalog and a group may hold new
            // groups. An identifier that resolves to nothing throws a plain DataNotFoundException.
            var apiObject = Session.Objects.Get(request.ParentGroup.ToApiIdentifier());
            if (apiObject == null) throw new DataNotFoundException();

            // The group is created directly under the matched parent type. Any other kind of
            // object throws InvalidType.
            var newGroup = apiObject switch
            {
                ApiDocumentCatalog apiCatalog => apiCatalog.CreateDocumentGroup(name: request.Name),
                ApiDocumentGroup documentGroup => documentGroup.CreateDocumentGroup(name: request.Name),
                _ => throw DataNotFoundException.InvalidType()
            };

            return newGroup.ToDocumentGroup();
        }, cancellationToken);
    }

    /// <summary>
    /// Applies a partial update: only the fields whose request value HasValue are written, and the
    /// others keep their stored values.
    /// </summary>
    public async Task<IDocumentGroup> UpdateAsync(IUpdateDocumentGroupRequest request, CancellationToken cancellationToken = default)
    {
        return await Repository.TransactionAsync(Session, () =>
        {
            var group = Session.Objects.Get<ApiDocumentGroup>(request.ToApiIdentifier());
            if (group == null) throw DataNotFoundException.DocumentGroup();

            if (request.Name.HasValue) group.Name = request.Name.Value;
            // Description is written through its Value property rather than being replaced on the
            // group.
            if (request.Description.HasValue) group.Description.Value = request.Description.Value;
            if (request.IconCode.HasValue) group.IconCode = request.IconCode.Value;
            if (request.IsEntry.HasValue) group.IsEntry = request.IsEntry.Value;

            return group.ToDocumentGroup();
        }, cancellationToken);
    }

    /// <summary>
    /// Looks the group up first so that a missing identifier throws DataNotFoundException before
    /// Delete is called.
    /// </summary>
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Repository.TransactionAsync(Session, () =>
        {
            var group = Session.Objects.Get<ApiDocumentGroup>(request.ToApiIdentifier());
            if (group == null) throw DataNotFoundException.DocumentGroup();
            
            group.Delete();
        }, cancellationToken);
    }
}
