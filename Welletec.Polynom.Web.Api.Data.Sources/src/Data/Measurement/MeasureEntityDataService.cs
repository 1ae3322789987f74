/*
 * Reads and edits measure entities held in the session's object store and returns them as client
 * IMeasureEntity models built by ToMeasureEntity. Lookups go by numeric identifier, by Guid string
 * or by code, and each one turns a null result into DataNotFoundException.MeasureEntity(). Create,
 * update and delete pass their work to DataService.Transaction on the same session, so lookup and
 * change happen inside that one call. Every method awaits a completed task and then runs
 * synchronously.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IMeasureEntity = Welletec.Polynom.Web.Api.Client.Interfaces.IMeasureEntity;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement;

public class MeasureEntityDataService(ILogger<MeasureEntityDataService> logger, ISession session)
    : DataService<NamedObject>(session), IMeasureEntityDataService
{
    private ILogger<MeasureEntityDataService> _logger = logger;

    public async Task<IMeasureEntity> GetByIdAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The wrapper interface is written in full because IMeasureEntity in this file is aliased
        // to the client model; request.ToApiIdentifier() turns the request into the wrapper
        // identifier.
        return (Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity>(request.ToApiIdentifier()) ??
                throw DataNotFoundException.MeasureEntity())
            .ToMeasureEntity();
    }

    public async Task<IMeasureEntity> GetByUidAsync(IGetByUidRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Guid.Parse throws FormatException for text that is not a GUID before any lookup, so a
        // malformed id fails differently from an unknown one.
        var id = Guid.Parse(request.Id);
        return (Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity>(id) ??
                    throw DataNotFoundException.MeasureEntity())
            .ToMeasureEntity();
    }

    public async Task<IMeasureEntity> GetByCodeAsync(IGetByCodeRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The code is passed to the store unchanged; no entity for it raises the same not-found
        // exception as the id lookups.
        return (Session.Objects.GetByCode<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity>(request.Code) ?? throw DataNotFoundException.MeasureEntity())
            .ToMeasureEntity();
    }

    public async Task<List<IMeasureEntity>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var apiObjects = Session.Objects.AllMeasureEntities;

        var measureEntities = new List<IMeasureEntity>();
        // Entities are projected one by one into a new list; an empty store gives an empty list.
        foreach (var entity in apiObjects)
        {
            var measureEntity = entity.ToMeasureEntity();
            measureEntities.Add(measureEntity);
        }

        // Sorting runs on the projected client Name, after all conversions.
        measureEntities = measureEntities.OrderBy(x => x.Name).ToList();
        return measureEntities;
    }

    public async Task<IMeasureEntity> CreateAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return DataService.Transaction(Session, () =>
        {
            try
            {
                // Any failure in creation or conversion is logged and rethrown with a bare throw,
                // which keeps the original stack trace and still lets the exception leave the
                // transaction call.
                return Session.Objects.CreateMeasureEntity(null).ToMeasureEntity();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to create measure entity");
                throw;
            }
        });
    }

    public async Task<IMeasureEntity> UpdateAsync(IUpdateMeasureEntityRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return DataService.Transaction(Session, () =>
        {
            var apiObject = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity>(request.ToApiIdentifier()) ??
                            throw DataNotFoundException.MeasureEntity();

            // Only fields whose optional value is present are written; for example, a request with
            // Name set and Code unset renames the entity and leaves its code as it was.
            if (request.Name.HasValue) apiObject.Name = request.Name.Value;
            if (request.Code.HasValue) apiObject.Code = request.Code.Value;

            // An unknown basic-unit id does not fail the update: the lookup yields null, the
            // current BasicUnit is kept, and Name and Code changes still apply.
            if (request.BasicUnit.HasValue)
            {
                var basicUnitId = request.BasicUnit.Value.ToApiIdentifier();
                var basicUnit = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit>(basicUnitId);
                if (basicUnit is not null) apiObject.BasicUnit = basicUnit;
            }

            // The returned model is built from the same object just changed, so it shows the new
            // values.
            return apiObject.ToMeasureEntity();
        });
    }


    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // A missing entity throws inside the transaction delegate before Delete is called.
        DataService.Transaction(Session, () => (Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity>(request.ToApiIdentifier()) ??
                           throw DataNotFoundException.MeasureEntity()).Delete());
    }
}
