/*
 * Reads and edits measure units in the session's object store and returns client IMeasureUnit
 * models built by ToMeasureUnit. A unit is found by numeric id plus object type, by code, or as
 * one of the Units of a parent measure entity. New units are created only through an existing
 * entity. Create, delete and update go through DataService.Transaction on the session.
 * IMeasureUnit is aliased to the client interface, so wrapper types are written with their full
 * names.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IMeasureUnit = Welletec.Polynom.Web.Api.Client.Interfaces.IMeasureUnit;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement;

public class MeasureUnitDataService(ILogger<MeasureUnitDataService> logger, ISession session)
    : DataService<INamedObject>(session), IMeasureUnitDataService
{
    private readonly ILogger<MeasureUnitDataService> _logger = logger;

    public async Task<IMeasureUnit> GetByIdAsync(int id, IdentifiableObjectType typeId,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Here the caller supplies the object type through typeId. DeleteAsync, by contrast,
        // always builds the identifier with ObjectType.MeasureUnit.
        return (Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit>(id.CreateApiIdentifier(typeId)) ??
                throw DataNotFoundException.MeasureUnit()).ToMeasureUnit();
    }

    public async Task<IMeasureUnit> GetByCodeAsync(string code, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // A code with no matching unit raises DataNotFoundException.MeasureUnit().
        return (Session.Objects.GetByCode<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit>(code) ?? throw DataNotFoundException.MeasureUnit())
            .ToMeasureUnit();
    }

    public async Task<List<IMeasureUnit>> GetUnitsByEntityIdAsync(int id, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The id is always read as a MeasureEntity identifier. A missing entity raises the
        // MeasureUnit not-found exception, an entity without units yields an empty list, and the
        // units are sorted by their projected Name.
        return (Session.Objects
                    .Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity>(ApiObjectIdentifier.Create(id, ObjectType.MeasureEntity)) ??
                throw DataNotFoundException.MeasureUnit()).Units
            .Select(c => c.ToMeasureUnit())
            .OrderBy(c => c.Name)
            .ToList();
    }

    public async Task<IMeasureUnit> CreateAsync(int entityId, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return DataService.Transaction(Session, () =>
        {
            // The parent entity must exist, otherwise the MeasureEntity not-found exception is
            // thrown. The unit is created through that entity with CreateMeasureUnit(null).
            return (Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity>(entityId.CreateApiIdentifier(ObjectType.MeasureEntity)) ??
                    throw DataNotFoundException.MeasureEntity())
                .CreateMeasureUnit(null)
                .ToMeasureUnit();
        });
    }

    public async Task DeleteAsync(int id, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The identifier is fixed to ObjectType.MeasureUnit. An unknown id throws inside the
        // transaction delegate before Delete runs.
        DataService.Transaction(Session, () => (Session.Objects
            .Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit>(ApiObjectIdentifier.Create(id, ObjectType.MeasureUnit)) ??
                           throw DataNotFoundException.MeasureUnit()).Delete());
    }

    public async Task<IMeasureUnit> UpdateAsync(IUpdateMeasureUnitRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return DataService.Transaction(Session, () =>
        {
            // The unit is looked up inside the transaction, so the lookup and the writes below run
            // in the same delegate.
            var apiObject = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit>(request.ToApiIdentifier()) ??
                            throw DataNotFoundException.MeasureUnit();

            // Each property is written only when its optional value is present. For example, a
            // request carrying just FromBasicFactor changes that factor and leaves the offset,
            // code and every designation unchanged.
            if (request.Name.HasValue) apiObject.Name = request.Name.Value;
            if (request.Code.HasValue) apiObject.Code = request.Code.Value;
            if (request.Designation.HasValue) apiObject.Designation = request.Designation.Value;
            if (request.FromBasicFactor.HasValue) apiObject.FromBasicFactor = request.FromBasicFactor.Value;
            if (request.FromBasicOffset.HasValue) apiObject.FromBasicOffset = request.FromBasicOffset.Value;
            if (request.CodeOkei.HasValue) apiObject.CodeOkei = request.CodeOkei.Value;
            if (request.InternationalDesignationOkei.HasValue)
                apiObject.InternationalDesignationOkei = request.InternationalDesignationOkei.Value;
            if (request.InternationalLiteralDesignation.HasValue)
                apiObject.InternationalLiteralDesignation = request.InternationalLiteralDesignation.Value;
            if (request.LiteralDesignation.HasValue) apiObject.LiteralDesignation = request.LiteralDesignation.Value;

            // The model is built from the updated object, so it reflects every value written
            // above.
            return apiObject.ToMeasureUnit();
        });
    }
}
