/*
 * Answers requests about a group's element factory: whether its tab is available, class info with
 * an image, filter values and tables, resolving a constructor location string, previewing and
 * creating a factory element from chosen table rows or from per-table filters, and filtered column
 * values with a count of row combinations. Every method first loads the group from the session by
 * the request's identifier and throws a not-found error when it is missing. Filter-based methods
 * get a per-table index from FilterIndexStore and turn filters into rows with
 * ElementFactoryHelper.ResolveRowsByFilters. Both GetObjectInfoAsync overloads store the preview's
 * Guid in a field that the row-based CreateAsync passes on, so creating after a preview on the
 * same instance reuses that Guid.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ComponentConstructorTools;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using Welletec.Polynom.Common;
using IElementFactoryTableRow = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow;
using IProperty = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification.AllPartSizes;

public class AllPartSizesDataService : DataService<IIdentifiableObject>, IAllPartSizesDataService
{
    private readonly ILogger<AllPartSizesDataService> _logger;
    private readonly IFileManagerService _fileManagerService;
    /// <summary>
    /// Written only by a successful GetObjectInfoAsync and read by the row-based CreateAsync, which
    /// the filter-based CreateAsync also calls. If no preview has run on this instance, creation
    /// passes the field unset.
    /// </summary>
    private Guid Uid;

    public AllPartSizesDataService(
        ILogger<AllPartSizesDataService> logger,
        IFileManagerService fileManagerService,
        ISession session) : base(session)
    {
        _logger = logger;
        _fileManagerService = fileManagerService;
    }
    public async Task<bool> IsAvailableAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // The awaited task is already complete, so everything up to the return runs synchronously
        // on the caller's thread.
        await Task.CompletedTask;
        var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (group is null)
            throw DataNotFoundException.AllPArtSizesGroupNotFound(request.ObjectId,(int)request.TypeId);

        var user = Session.SecurityManager.CurrentUser;
        try
        {
            var permissions = Session.SecurityManager.AllPermissions;

            // Collects the values of every permission item with this code that belongs to one of
            // the current user's roles; the next query does the same for the add-components code.
            var allTables = permissions.SelectMany(c => c.PermissionItems)
                .Where(c => user.Roles.Contains(c.Role) && c.Permission.Code == "@PermissionUseAllTypesizesTab")
                .Select(c => c.Value);

            var addComponents = permissions
                .SelectMany(c => c.PermissionItems)
                .Where(c => user.Roles.Contains(c.Role) && c.Permission.Code == "@PermissionAddLibraryComponents")
                .Select(c => c.Value);

            // The || stops at the first true value, so the second query is read only when the
            // first is false. Neither is read when the group has no element factory. First throws
            // on an empty sequence, which lands in the catch below.
            var helper = group.HasElementFactory &&
                       (allTables.First() || addComponents.First());

            return helper;
        }
        catch
        {
            // Any failure while reading permissions, including a code with no item for the user's
            // roles, falls back to the factory flag alone.
            _logger.LogWarning("Can't get permissions for the user");
            return group.HasElementFactory;
        }
    }
    public async Task<IGetClassInfoResponse> GetClassInfoAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (group is null)
            throw DataNotFoundException.AllPArtSizesGroupNotFound(request.ObjectId, (int)request.TypeId);

        // The same identifier is loaded again as a property owner, so the group's property values,
        // including its image properties, can be mapped.
        var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(request.ToApiIdentifier());
        var apiClass = PropertyOwnerResponseMapper.ToPropertyOwnerResponse(apiPropertyOwner);
        var response = new GetClassInfoResponse
        {
            Name = group.Name,
            Description = group.Description.ToPlainText(),
        };

        // Without image properties, or with an empty list, the response carries only the name and
        // the plain-text description.
        if (apiClass.Values.ImageProperties.Value is null)
            return response;

        var image = apiClass.Values.ImageProperties.Value.FirstOrDefault();

        if (image is null)
            return response;

        // Only the first image is considered, and it is attached only when both its value and body
        // are set, after the file manager has been called with them.
        if (image is {Value: not null, Body: not null})
        {
            await _fileManagerService.GetDownloadExistFileNameAsync(image.Value, image.Body, cancellationToken);
            response.Image = image;
        }

        return response;
    }
    public async Task<IGetDataByConstructorLocationResponse> GetDataByConstructorLocation(
        IGetDataByConstructorLocationRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        if (string.IsNullOrWhiteSpace(request.Location))
            throw BadRequestException.InvalidIdentifier();
        
        IGetDataByConstructorLocationResponse? result;
        // A location that starts with "ef::" is parsed as a constructor location string and
        // answered with the group, the location and the property values of its rows.
        if (request.Location.StartsWith("ef::"))
        {
            try
            {
                var constructorLocation =
                    ComponentConstructorHelper.GetConstructorLocationByConstructorLocationString(Session,
                        request.Location);
                var properties = new Dictionary<string, string>();
                foreach (var row in constructorLocation.Rows)
                {
                    foreach (var property in row.CoreProperties)
                    {
                        var code = ElementFactoryHelper.ValueToString(property.Value);
                        var name = property.Definition.AbsoluteCode;
                        // The key is the definition's absolute code. TryAdd keeps the first value,
                        // so if two rows give the same code, the earlier row wins.
                        properties.TryAdd(name, code);
                    }
                }

                return new GetDataByConstructorLocationResponse
                {
                    Group = constructorLocation.Group.ToIdentifiableObject(),
                    Location = constructorLocation.Location,
                    PropertyValues = properties
                };
            }
            catch (Exception e)
            {
                // Every failure in this branch, whatever its type, is logged and rethrown as an
                // AppException that carries only the message.
                _logger.LogError(e, "{Message}", e.Message);
                throw new AppException(e.Message);
            }
        }

        // Any other location is resolved by the session. A location that resolves to something
        // other than a group gets the same not-found error as one that resolves to nothing.
        var element = Session.Objects.Locate(request.Location) as IGroup;
        if (element is null)
            throw DataNotFoundException.ElementGroup();

        result = new GetDataByConstructorLocationResponse
        {
            Group = element.ToIdentifiableObject(),
            Location = request.Location,
        };
        return result;
    }
    public async Task<IGetFilterValuesResponse> GetFilterValuesAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var element = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (element is null)
            throw DataNotFoundException.AllPArtSizesGroupNotFound(request.ObjectId, (int)request.TypeId);

        if (element is {HasElementFactory: true, ElementFactory: not null})
            return GetFilterValuesMapper.ToGetFilterValuesResponse(element.ElementFactory);

        return new GetFilterValuesResponse();
    }
    public async Task<IGetFilterTableResponse> GetFilterTablesAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var element = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (element is null)
            throw DataNotFoundException.AllPArtSizesGroupNotFound(request.ObjectId, (int)request.TypeId);

        if (element is { HasElementFactory: true, ElementFactory: not null })
        {
            var response = GetFilterTableResponseMapper.ToGetFilterTableResponse(element.ElementFactory);
            var table = ElementFactoryHelper.GetTable(Session, element.ElementFactory);

            var count = 0;
            // Each dictionary from GetTable is taken as one table and matched by position with
            // response.Tables, so both must list the tables in the same order.
            foreach (var dictionary in table)
            {
                var countColumn = 0;
                foreach (var pair in dictionary)
                {
                    var countValue = 0;
                    var tableRow = pair.Key as IElementFactoryTableRow;
                    // countColumn counts rows, not columns. Rows[countColumn] addresses the row
                    // just added only if the mapper left Rows empty. A key that is not a table row
                    // makes the null-forgiving access throw.
                    response.Tables[count].Rows.Add(new ElementFactoryFilterTableRow(tableRow!.AbsoluteCode));
                    foreach (var pairProperty in pair.Value.Values)
                    {
                        // Cells are matched to columns by position. For example, a row with three
                        // property values gets cells whose ColumnIndex comes from Columns[0],
                        // Columns[1] and Columns[2]. The response serves as the value container,
                        // so the referenced values end up in it.
                        response.Tables[count].Rows[countColumn].Cells
                            .Add(new ElementFactoryFilterTableRowCell
                            {
                                Value = PropertyValueRefMapper.ToIdentifiableObjectRef(pairProperty, response),
                                ColumnIndex = response.Tables[count].Columns[countValue++].Index
                            });
                    }

                    countColumn++;
                }

                count++;
            }

            return response;
        }

        return new GetFilterTableResponse();
    }
    public async Task<ICreateElementAllPartSizesAsync> CreateAsync(ICreateFactoryElementRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var apiGroup = Session.Objects.Get<IGroup>(request.ElementGroup.ToApiIdentifier());
        if (apiGroup == null)
            throw DataNotFoundException.AllPArtSizesGroupNotFound(request.ElementGroup.ObjectId,
                (int)request.ElementGroup.TypeId);

        var rows = ElementFactoryHelper.GetRow(apiGroup, request.Rows);
        // The Guid comes from the last preview on this instance, which links the created element
        // to that preview.
        var param = new CreateConstructorElementParams(Session, apiGroup, rows)
        {
            Guid = Uid
        };

        IFantomElementData? fantomData = ComponentConstructorHelper.CreateElement(param);
        // A null result from the constructor helper is reported as a creation error.
        if (fantomData == null)
        {
            throw ApiException.CreateAllPartSizesElementError();
        }

        var response = new CreateElementAllPartSizesAsync
        {
            Element = ElementMapper.ToElement(fantomData.Element)
        };

        foreach (var viewpoint in fantomData.Element.Viewpoints)
        {
            var viewpointModel = ViewpointMapper.ToViewpoint(viewpoint);
            response.Viewpoints.Add(viewpointModel);
        }

        return response;
    }

    public async Task<ICreateElementAllPartSizesAsync> CreateAsync(ICreateByFiltersRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiGroup = Session.Objects.Get<IGroup>(request.ElementGroup.ToApiIdentifier());
        if (apiGroup is null)
            throw DataNotFoundException.AllPArtSizesGroupNotFound(request.ElementGroup.ObjectId, (int)request.ElementGroup.TypeId);

        var groupId = request.ElementGroup.ObjectId;
        // If a table code is requested twice, the indexer keeps the later index without throwing.
        var tableIndexMap = new Dictionary<string, CachedTableData>(request.Tables.Count);

        foreach (var tableRequest in request.Tables)
        {
            var tableAbsoluteCode = tableRequest.TableAbsoluteCode;

            var cachedData = await FilterIndexStore.GetOrBuildTableIndexAsync(groupId, tableAbsoluteCode, apiGroup.ElementFactory, Session, _logger);
            if (cachedData is null)
                throw DataNotFoundException.ElementFactoryTableNotFound();

            tableIndexMap[tableAbsoluteCode] = cachedData;
        }

        // The filters of every requested table are resolved into concrete rows, and then the
        // request is handled like an explicit row selection.
        var rows = ElementFactoryHelper.ResolveRowsByFilters(tableIndexMap, request.Tables);
        var convertedRequest = new CreateFactoryElementRequest
        {
            ElementGroup = request.ElementGroup,
            Rows = rows
        };

        // The delegated call loads the group again and uses the stored Uid, just like a direct
        // row-based call.
        return await CreateAsync(convertedRequest, cancellationToken);
    }
    public async Task<IGetAllPartSizesObjectInfo> GetObjectInfoAsync(ICreateFactoryElementRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var element = Session.Objects.Get<IGroup>(request.ElementGroup.ToApiIdentifier());
        if (element is null)
            throw DataNotFoundException.ElementGroup();

        var rows = ElementFactoryHelper.GetRow(element, request.Rows);
        var param = new CreateConstructorElementParams(Session, element, rows);

        try
        {
            // The preview is built inside the try, so its failures reach the catch below. A
            // failure in GetRow above is not caught.
            var fantomData = ComponentConstructorHelper.GetFantomData(param);
            List<IProperty> features = new List<IProperty>();
            List<IAdditionalProperties> additionalProperties = new List<IAdditionalProperties>();
            var propertyOwnerContainer = new PropertyOwnerContainer();

            // Returns an empty result only when the group has no factory flag and no factory
            // object. Note that this check runs after the preview has been built.
            if (element is { HasElementFactory: false, ElementFactory: null })
                return new GetAllPartSizesObjectInfo();

            foreach (var requestRow in request.Rows)
            {
                var apiTable = element.ElementFactory.ElementFactoryTables.FirstOrDefault(t => t.AbsoluteCode == requestRow.AbsoluteCodeTable);
                if (apiTable is null)
                    continue;

                var row = apiTable.ElementFactoryTableRows.FirstOrDefault(t => t.AbsoluteCode == requestRow.AbsoluteCodeRow);
                if (row is null)
                    continue;

                var propertyValue = row.Properties.ToList();
                // Keeps properties that have a value and whose contract property source is not one
                // of the table's core sources. Rows or tables that match no code are skipped
                // without error.
                var properties = propertyValue.Where(p =>
                        p.Value != null &&
                        apiTable.CoreContractPropertySources.All(cp => cp.ObjectId != p.ContractPropertySource.ObjectId))
                    .ToList();

                if (properties.Count > 0)
                    features.AddRange(properties);
            }

            foreach (var property in features)
            {
                if (ElementFactoryHelper.FilterPropertyValue(property))
                    additionalProperties.Add(AdditionalPropertiesMapper.ToAdditionalProperties(property, propertyOwnerContainer));
            }

            // Ordinal comparison orders by character code, so for example "Zeta" sorts before
            // "alpha".
            additionalProperties.Sort((x, y) => string.CompareOrdinal(x.Name, y.Name));

            var reply = new GetAllPartSizesObjectInfo
            {
                Name = fantomData.Name,
                IsExisted = fantomData.IsExisted,
                IsFavorite = fantomData.IsFavourite,
                Element = fantomData.Element.ToNamedObject(),
                AdditionalProperties = additionalProperties,
                Values = propertyOwnerContainer.Values,
                MeasureUnits = propertyOwnerContainer.MeasureUnits,
                MeasureEntities = propertyOwnerContainer.MeasureEntities
            };
            // Stored only when the preview succeeds; the access-denied path below leaves the
            // previous value in place.
            Uid = fantomData.Guid;
            return reply;
        }
        catch (Exception e)
        {
            // Only an exception whose message equals this exact text becomes an empty result; any
            // other exception is rethrown unchanged.
            if (e.Message == "Доступ на запись запрещен.")
            {
                return new GetAllPartSizesObjectInfo();
            }

            throw;
        }
    }
    public async Task<IGetFilteredColumnValuesResponse> GetFilteredColumnValuesAsync(IGetFilterColumnValuesRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var apiGroup = Session.Objects.Get<IGroup>(request.ElementGroup.ToApiIdentifier());
        if (apiGroup is null)
            throw DataNotFoundException.AllPArtSizesGroupNotFound(request.ElementGroup.ObjectId, (int)request.ElementGroup.TypeId);

        if (apiGroup is null || !apiGroup.HasElementFactory || apiGroup.ElementFactory is null)
        {
            var emptyResponse = new GetFilteredColumnValuesResponse
            {
                Results = request.Tables.Select(t => (ITableFilterResult)new TableFilterResult
                {
                    TableAbsoluteCode = t.TableAbsoluteCode,
                    ColumnValues = new Dictionary<string, List<IIdentifiableObject>>()
                }).ToList()
            };
            return emptyResponse;
        }

        var groupId = request.ElementGroup.ObjectId;
        var results = new List<ITableFilterResult>(request.Tables.Count);
        var response = new GetFilteredColumnValuesResponse();

        _logger.LogInformation("GetFilteredColumnValuesBatchAsync: processing {TableCount} tables for group {GroupId}",
            request.Tables.Count, groupId);

        foreach (var tableRequest in request.Tables)
        {
            var tableAbsoluteCode = tableRequest.TableAbsoluteCode;

            var cachedData = await FilterIndexStore.GetOrBuildTableIndexAsync(groupId, tableAbsoluteCode, apiGroup.ElementFactory, Session, _logger);

            // Unlike the create and preview paths, a missing table here does not throw. It yields
            // an empty column map, and the loop goes on.
            if (cachedData is null)
            {
                _logger.LogWarning("GetFilteredColumnValuesBatchAsync: table {TableAbsoluteCode} not found, skipping", tableAbsoluteCode);
                results.Add(new TableFilterResult
                {
                    TableAbsoluteCode = tableAbsoluteCode,
                    ColumnValues = new Dictionary<string, List<IIdentifiableObject>>()
                });
                continue;
            }

            // The table's cached value container is merged into the response, so the value
            // references returned by the index resolve within this response.
            ElementFactoryHelper.MergeContainer(response, cachedData.Container);

            // Returns the values still possible in each column under the given filters. A null
            // filter list counts as no filters. Both out values are discarded here.
            var columnValues = FilterStructureBuilder.QueryIndex(
                cachedData.Index,
                tableRequest.Filters?.ToArray() ?? Array.Empty<ITableFilter>(),
                out _,
                out _);

            results.Add(new TableFilterResult
            {
                TableAbsoluteCode = tableAbsoluteCode,
                ColumnValues = columnValues
            });
        }

        // The product runs over every table of the factory, not only the requested ones. For
        // example, a requested table filtered to 3 rows and an unrequested table with 4 rows give
        // 12. A table with no matching rows makes the total 0.
        long totalCombinations = 1;
        foreach (var table in apiGroup.ElementFactory.ElementFactoryTables)
        {
            var cachedData = await FilterIndexStore.GetOrBuildTableIndexAsync(groupId, table.AbsoluteCode, apiGroup.ElementFactory, Session, _logger);
            if (cachedData is null)
                continue;

            // If a table code appears twice in the request, only the first request's filters
            // count. A requested table that is not in the factory contributes column values but no
            // factor.
            var tableRequest = request.Tables.FirstOrDefault(t => t.TableAbsoluteCode == table.AbsoluteCode);
            
            if (tableRequest is not null)
            {
                FilterStructureBuilder.QueryIndex(
                    cachedData.Index,
                    tableRequest.Filters?.ToArray() ?? Array.Empty<ITableFilter>(),
                    out var tableRowCount,
                    out _);
                totalCombinations *= tableRowCount;
            }
            else
            {
                totalCombinations *= cachedData.Index.RowCount;
            }
        }

        response.TotalCombinations = totalCombinations;
        response.Results = results;

        return response;
    }
    
    public async Task<IGetAllPartSizesObjectInfo> GetObjectInfoAsync(IGetObjectInfoByFiltersRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var apiGroup = Session.Objects.Get<IGroup>(request.ElementGroup.ToApiIdentifier());
        if (apiGroup is null)
            throw DataNotFoundException.ElementGroup();

        // A group without an element factory gets an empty result before any index is fetched.
        if (apiGroup is null || !apiGroup.HasElementFactory || apiGroup.ElementFactory is null)
            return new GetAllPartSizesObjectInfo();

        var groupId = request.ElementGroup.ObjectId;
        var tableIndexMap = new Dictionary<string, CachedTableData>(request.Tables.Count);
        foreach (var tableRequest in request.Tables)
        {
            var tableAbsoluteCode = tableRequest.TableAbsoluteCode;
            var cachedData = await FilterIndexStore.GetOrBuildTableIndexAsync(groupId, tableAbsoluteCode, apiGroup.ElementFactory, Session, _logger);

            // Here a missing table throws, because the rows cannot be resolved without its index.
            if (cachedData is null)
                throw DataNotFoundException.ElementFactoryTableNotFound();

            tableIndexMap[tableAbsoluteCode] = cachedData;
        }

        // Resolved rows are used twice: converted to session rows for the preview, and walked
        // below to collect the non-core properties.
        var resolvedRows = ElementFactoryHelper.ResolveRowsByFilters(tableIndexMap, request.Tables);
        var apiRows = ElementFactoryHelper.GetRow(apiGroup, resolvedRows);

        var param = new CreateConstructorElementParams(Session, apiGroup, apiRows);

        try
        {
            var fantomData = ComponentConstructorHelper.GetFantomData(param);
            List<IProperty> features = new List<IProperty>();
            List<IAdditionalProperties> additionalProperties = new List<IAdditionalProperties>();
            var propertyOwnerContainer = new PropertyOwnerContainer();

            // Same filtering as in the row-based overload, but over rows resolved from filters
            // rather than rows named in the request.
            foreach (var row in resolvedRows)
            {
                var apiTable = apiGroup.ElementFactory.ElementFactoryTables.FirstOrDefault(t => t.AbsoluteCode == row.AbsoluteCodeTable);
                if (apiTable is null)
                    continue;

                var apiRow = apiTable.ElementFactoryTableRows.FirstOrDefault(t => t.AbsoluteCode == row.AbsoluteCodeRow);
                if (apiRow is null)
                    continue;

                var propertyValue = apiRow.Properties.ToList();
                var properties = propertyValue.Where(p =>
                        p.Value != null &&
                        apiTable.CoreContractPropertySources.All(cp => cp.ObjectId != p.ContractPropertySource.ObjectId))
                    .ToList();

                if (properties.Count > 0)
                    features.AddRange(properties);
            }

            foreach (var property in features)
            {
                if (ElementFactoryHelper.FilterPropertyValue(property))
                    additionalProperties.Add(AdditionalPropertiesMapper.ToAdditionalProperties(property, propertyOwnerContainer));
            }

            additionalProperties.Sort((x, y) => string.CompareOrdinal(x.Name, y.Name));

            var reply = new GetAllPartSizesObjectInfo
            {
                Name = fantomData.Name,
                IsExisted = fantomData.IsExisted,
                IsFavorite = fantomData.IsFavourite,
                Element = fantomData.Element.ToNamedObject(),
                AdditionalProperties = additionalProperties,
                Values = propertyOwnerContainer.Values,
                MeasureUnits = propertyOwnerContainer.MeasureUnits,
                MeasureEntities = propertyOwnerContainer.MeasureEntities
            };
            // Stored only when the preview succeeds, so a later row-based CreateAsync on this
            // instance uses this Guid.
            Uid = fantomData.Guid;
            return reply;
        }
        catch (Exception e)
        {
            if (e.Message == "Доступ на запись запрещен.")
            {
                return new GetAllPartSizesObjectInfo();
            }

            throw;
        }
    }
    public async Task<IGetFilterColumnResponse> GetFilteredColumnAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var element = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (element is null)
            throw DataNotFoundException.AllPArtSizesGroupNotFound(request.ObjectId, (int)request.TypeId);

        // A group with an element factory gets its filter columns from the mapper; any other group
        // gets an empty response.
        if (element is { HasElementFactory: true, ElementFactory: not null })
            return GetElementFilterTableResponseMapper.ToGetElementFilterTableResponseMapper(element.ElementFactory);

        return new GetFilterColumnResponse();
    }
}
