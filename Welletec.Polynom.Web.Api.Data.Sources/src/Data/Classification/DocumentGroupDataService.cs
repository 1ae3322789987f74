/*
 * Reads, creates, updates and deletes document groups held in the session's object store, and maps
 * each stored group to the client group interface. Lookups by identifier, uid and location go
 * through base-class helpers and turn a null result into a not-found exception. Listing and
 * statistics read the store directly, and three path methods find fixed-named groups inside a
 * fixed-named catalog. Writes run their lookup and change inside DataService.Transaction on the
 * same Session.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ApiDocumentCatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentCatalog;
using ApiDocumentGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentGroup;
using IDocumentGroup = Welletec.Polynom.Web.Api.Client.Interfaces.IDocumentGroup;
using INamedObject = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base.INamedObject;


namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

public class DocumentGroupDataService : LocateableObjectDataService<IDocumentGroup>, IDocumentGroupDataService
{
    private readonly ILogger<DocumentGroupDataService> _logger;

    public DocumentGroupDataService(ILogger<DocumentGroupDataService> logger, ISession session)
        : base(session)
    {
        _logger = logger;
    }

    #region Имена групп, по которым формируется путь при создании объектов с предустановленными атрибутами

    /// <summary>
    /// These names are compared with ==, so matching is exact and case-sensitive. If a stored name
    /// differs, the path methods find nothing and pass null on to PathMapper.Map.
    /// </summary>
    private const string MaterialsAndSortamentsName = "Материалы и Сортаменты";
    private const string DocumentsForTechConditionsName = "Документы на технические условия";
    private const string DocumentsForSortamentsName = "Документы на сортаменты";
    private const string DocumentsForMaterialsName = "Документы на материалы";

    #endregion

    public override async Task<IDocumentGroup> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        IDocumentGroup? data;
        data = await GetByIdentifierAsync<ApiDocumentGroup>(request, DocumentGroupMapper.ToDocumentGroup, cancellationToken);

        if (data == null)
            throw DataNotFoundException.DocumentCatalog();

        return data;
    }

    /// <summary>
    /// Same pattern as GetByIdAsync, but the object is resolved by uid.
    /// </summary>
    public async Task<IDocumentGroup> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        IDocumentGroup? data;
        data = await GetByUidAsync<ApiDocumentGroup>(uid, DocumentGroupMapper.ToDocumentGroup, cancellationToken);

        if (data == null)
            throw DataNotFoundException.DocumentCatalog();

        return data;
    }

    /// <summary>
    /// Same pattern again, with the object resolved from a location string.
    /// </summary>
    public override async Task<IDocumentGroup> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        IDocumentGroup? data;
        data = await GetLocateableObjectAsync<ApiDocumentGroup>(location, DocumentGroupMapper.ToDocumentGroup, cancellationToken);

        if (data == null)
            throw DataNotFoundException.DocumentCatalog();

        return data;
    }

    public async Task<List<IDocumentGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // This completes at once, so the rest of the method runs synchronously on the caller's
        // thread.
        await Task.CompletedTask;

        var apiGroup = Session.Objects.Get<ApiDocumentGroup>(request.ToApiIdentifier());
        // A missing parent group throws. A missing catalog in GetByCatalogAsync returns an empty
        // list instead.
        if (apiGroup == null)
            throw DataNotFoundException.DocumentGroup();

        // A null or empty child collection yields an empty list rather than being mapped.
        if (apiGroup.DocumentGroups == null || apiGroup.DocumentGroups?.Count == 0)
            return [];

        return apiGroup.DocumentGroups.Select(i => DocumentGroupMapper.ToDocumentGroup(i)).ToList();
    }

    public async Task<List<IDocumentGroup>> GetByCatalogAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiCatalog = Session.Objects.Get<ApiDocumentCatalog>(request.ToApiIdentifier());
        if (apiCatalog == null)
        {
            return [];
        }

        // Only direct child groups are mapped; nested groups are not included.
        return apiCatalog.DocumentGroups
                         .Select(i => DocumentGroupMapper.ToDocumentGroup(i))
                         .ToList();
    }

    /// <summary>
    /// Счет количества групп и объектов для вычисления числового представления иконки
    /// </summary>    
    private static void FillSubGroupsInfo(ApiDocumentGroup apiDocumentGroup, GroupStatistics groupStatistics)
    {
        // Recurses depth-first. Example: a root with subgroups A (3 documents, one subgroup B with
        // 4) and C (0 documents) adds 3+4+0 to AllObjectsCount. It adds 1 (from A) and 2 (from the
        // root) to SubGroupsCount, giving 3 descendants.
        foreach (var apiSubGroup in apiDocumentGroup.DocumentGroups)
        {
            // Only subgroup documents are added here, so each descendant's documents are counted
            // exactly once. The root's own documents must already be seeded by the caller.
            groupStatistics.AllObjectsCount += apiSubGroup.Documents.Count;
            FillSubGroupsInfo(apiSubGroup, groupStatistics);
        }

        // Adds the direct child count after recursing. Summed over every visited group, this gives
        // the total number of descendant groups.
        groupStatistics.SubGroupsCount += apiDocumentGroup.DocumentGroups.Count;
    }

    public async Task<IGroupStatistics> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiGroup = Session.Objects.Get<ApiDocumentGroup>(request.ToApiIdentifier());
        if (apiGroup == null)
            throw DataNotFoundException.DocumentGroup();

        // GroupsCount and ObjectsCount cover direct children only. AllObjectsCount starts at the
        // root's documents because FillSubGroupsInfo counts only subgroup documents.
        var statistics = new GroupStatistics()
        {
            GroupsCount = apiGroup.DocumentGroups.Count,
            ObjectsCount = apiGroup.Documents.Count,
            AllObjectsCount = apiGroup.Documents.Count
        };

        FillSubGroupsInfo(apiGroup, statistics);

        return statistics;
    }

    public async Task<List<INamedObject>> GetAssortmentsDocumentsPathAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Takes the first reference with the fixed name. The ?. chain carries a missing reference
        // or catalog through as null.
        var apiMaterialsSortamentsCatalog = Session.Objects.AllReferences.FirstOrDefault(apiX => apiX.Name == MaterialsAndSortamentsName)?.DocumentCatalog;
        // Only the catalog's top-level groups are searched, and the first match wins if names
        // repeat.
        var apiDocumentsForSortamentsGroup = apiMaterialsSortamentsCatalog?.DocumentGroups.FirstOrDefault(x => x.Name == DocumentsForSortamentsName);
        return PathMapper.Map(apiDocumentsForSortamentsGroup?.GetPath());
    }


    public async Task<List<INamedObject>> GetMaterialsDocumentsPathAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var apiMaterialsSortamentsCatalog = Session.Objects.AllReferences.FirstOrDefault(apiX => apiX.Name == MaterialsAndSortamentsName)?.DocumentCatalog;
        // Looks up the materials group name, despite the variable's name.
        var apiDocumentsForSortamentsGroup = apiMaterialsSortamentsCatalog?.DocumentGroups.FirstOrDefault(x => x.Name == DocumentsForMaterialsName);
        return PathMapper.Map(apiDocumentsForSortamentsGroup?.GetPath());
    }


    public async Task<List<INamedObject>> GetMaterialsAssortmentsDocumentsPathAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var apiMaterialsSortamentsCatalog = Session.Objects.AllReferences.FirstOrDefault(apiX => apiX.Name == MaterialsAndSortamentsName)?.DocumentCatalog;
        // Looks up the technical-conditions group name.
        var apiDocumentsForSortamentsGroup = apiMaterialsSortamentsCatalog?.DocumentGroups.FirstOrDefault(x => x.Name == DocumentsForTechConditionsName);
        return PathMapper.Map(apiDocumentsForSortamentsGroup?.GetPath());
    }


    public async Task<IDocumentGroup> CreateAsync(ICreateDocumentGroupRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The lookup and creation run inside DataService.Transaction with the same Session, and
        // the lambda's result is returned.
        return DataService.Transaction(Session, () =>
        {
            // A missing parent throws a plain DataNotFoundException, not a group-specific one.
            var parentGroup = Session.Objects.Get(request.ParentGroup.ToApiIdentifier());
            if (parentGroup == null)
                throw new DataNotFoundException();

            // The parent may be a catalog or a group, and both create the child through
            // CreateDocumentGroup. Any other object type throws InvalidType.
            return (parentGroup switch
            {
                ApiDocumentCatalog c => c.CreateDocumentGroup(request.Name),
                ApiDocumentGroup c => c.CreateDocumentGroup(request.Name),
                _ => throw DataNotFoundException.InvalidType()
            }).ToDocumentGroup();
        });
    }

    public async Task<IDocumentGroup> UpdateAsync(IUpdateDocumentGroupRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return DataService.Transaction(Session, () =>
        {
            var apiDocumentGroup = Session.Objects.Get<ApiDocumentGroup>(request.ToApiIdentifier()) ??
                                    throw DataNotFoundException.DocumentGroup();

            // This is a partial update: only fields whose optional wrapper has a value are
            // written. Example: a request with only Name set renames the group and leaves
            // Description, IconCode and IsEntry as stored.
            if (request.Name.HasValue)
                apiDocumentGroup.Name = request.Name.Value;

            if (request.Description.HasValue)
                apiDocumentGroup.Description = request.Description.Value;

            if (request.IconCode.HasValue)
                apiDocumentGroup.IconCode = request.IconCode.Value;

            if (request.IsEntry.HasValue)
                apiDocumentGroup.IsEntry = request.IsEntry.Value;

            // The mapping reflects the group after the assignments above.
            return apiDocumentGroup.ToDocumentGroup();
        });
    }

    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // A group that cannot be found throws before Delete is called. Nothing is returned on
        // success.
        DataService.Transaction(Session, () =>
        {
            var apiDocumentGroup = Session.Objects.Get<ApiDocumentGroup>(request.ToApiIdentifier()) ??
                                    throw DataNotFoundException.DocumentGroup();

            apiDocumentGroup.Delete();
        });
    }
}
