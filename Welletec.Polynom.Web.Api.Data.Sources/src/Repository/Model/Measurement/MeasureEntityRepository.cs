/*
 * Provides read and write access to measure entities through the ISession held by the Repository
 * base class. Reads go through the base Run helper. Create, update and delete go through
 * Transaction or TransactionAsync on Session, so changes to the object model happen inside that
 * scope. Each lookup maps a missing object to DataNotFoundException.MeasureEntity, and results
 * reach callers as the web model produced by ToMeasureEntity. Request objects are turned into API
 * identifiers by the ToApiIdentifier extension.
 */
using System.Text.Json;
using Welletec.Polynom.Api;
using Welletec.Polynom.Api.Measurement;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Measurements;
using Welletec.Polynom.Web.Api.Data.Models.Measurements.All;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.MeasureEntity;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using MeasureEntity = Welletec.Polynom.Web.Api.Data.Models.Base.NamedObject;
using IMeasureEntity = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Measurements.IMeasureEntity;
using ApiMeasureEntity = Welletec.Polynom.Api.IMeasureEntity;
using ApiMeasureUnit = Welletec.Polynom.Api.IMeasureUnit;
using Welletec.Polynom.Web.Api.Data.Json;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Measurement;

public class MeasureEntityRepository : Repository<MeasureEntity>, IMeasureEntityRepository
{
    public ILogger<MeasureEntityRepository> Logger { get; }

    public MeasureEntityRepository(
        ILogger<MeasureEntityRepository> logger, ISession session)
        : base(session)
    {
        Logger = logger;
    }

    public async Task<IMeasureEntity> GetByIdAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
        => await Run(()
                =>
            {
                // Get is addressed here by an API identifier built from the request, while
                // GetByUidAsync uses the Guid overload of the same call.
                var apiId = request.ToApiIdentifier();
                return (Session.Objects.Get<ApiMeasureEntity>(apiId)
                        ?? throw DataNotFoundException.MeasureEntity()).ToMeasureEntity();
            }
            , cancellationToken);

    public async Task<IMeasureEntity> GetByUidAsync(IGetByUidRequest request,
        CancellationToken cancellationToken = default)
        => await Run(()
                =>
            {
                // Guid.Parse throws before the session is touched when Id is null or not a GUID,
                // and that exception is not a not-found error.
                var uid = Guid.Parse(request.Id);
                return (Session.Objects.Get<ApiMeasureEntity>(uid)
                        ?? throw DataNotFoundException.MeasureEntity()).ToMeasureEntity();
            }
            , cancellationToken);

    public async Task<IMeasureEntity> GetByCodeAsync(IGetByCodeRequest request,
        CancellationToken cancellationToken = default)
        => await Run(()
                => (Session.Objects.GetByCode<ApiMeasureEntity>(request.Code)
                    ?? throw DataNotFoundException.MeasureEntity()).ToMeasureEntity()
            , cancellationToken);

    public async Task<List<IMeasureEntity>> GetAllAsync(CancellationToken cancellationToken = default)
        => await Run(()
                =>
            {
                // Builds the list one entity at a time and then replaces it with a copy sorted by
                // Name. An empty session yields an empty list.
                var apiMeasureEntities = Session.Objects.AllMeasureEntities;
                var measureEntities = new List<IMeasureEntity>();
                foreach (var apiMeasure in apiMeasureEntities)
                {
                    var measureEntity = apiMeasure.ToMeasureEntity();
                    measureEntities.Add(measureEntity);
                }

                measureEntities = measureEntities.OrderBy(x => x.Name).ToList();
                return measureEntities;
            }
            , cancellationToken);

    public async Task<IMeasureEntity> CreateAsync(CancellationToken cancellationToken = default)
        => await Run(() =>
            {
                // The Transaction overload used here takes an action with no return value, so the
                // converted entity is captured in this local and returned afterwards. The
                // null-forgiving return relies on the delegate having run.
                IMeasureEntity? measureEntity = null;
                Transaction(Session, () =>
                {
                    var measure = Session.Objects.CreateMeasureEntity();
                    // Conversion happens inside the transaction, while the newly created object is
                    // live in the session.
                    measureEntity = measure.ToMeasureEntity();
                }, cancellationToken);

                return measureEntity!;
            }
            , cancellationToken);

    /// <summary>
    /// Only fields whose optional request value has HasValue set are written. For example, a
    /// request carrying just Name renames the entity and leaves Code and BasicUnit as they were.
    /// </summary>
    public async Task<IMeasureEntity> UpdateAsync(IUpdateMeasureEntityRequest request,
        CancellationToken cancellationToken = default)
        => await TransactionAsync(Session, () =>
                {
                    var entity = Session.Objects.Get<ApiMeasureEntity>(request.ToApiIdentifier())
                                 ?? throw DataNotFoundException.MeasureEntity();

                    if (request.Name.HasValue)
                        entity.Name = request.Name.Value;

                    if (request.Code.HasValue)
                        entity.Code = request.Code.Value;

                    if (request.BasicUnit.HasValue)
                    {
                        // A BasicUnit that resolves to no unit is skipped without an error, so the
                        // entity keeps its previous basic unit.
                        var unit = Session.Objects.Get<ApiMeasureUnit>(request.BasicUnit.Value.ToApiIdentifier());
                        if (unit is not null)
                            entity.BasicUnit = unit;
                    }

                    // Converting inside the transaction means the returned model reflects the
                    // assignments just made.
                    return entity.ToMeasureEntity();
                }
                , cancellationToken);


    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
        => await TransactionAsync(Session, () =>
            {
                // The lookup and the Delete call share one transaction. A missing entity throws
                // before anything is deleted.
                var entityToDelete = Session.Objects.Get<ApiMeasureEntity>(request.ToApiIdentifier())
                                     ?? throw DataNotFoundException.MeasureEntity();
                entityToDelete.Delete();
            }
            , cancellationToken);
}
