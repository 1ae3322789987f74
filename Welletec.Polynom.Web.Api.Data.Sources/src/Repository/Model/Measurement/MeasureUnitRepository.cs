/*
 * Reads, creates, updates and deletes measure units through the ISession of the Repository base
 * class, converting each API unit with ToMeasureUnit. Unlike the entity repository, most methods
 * take raw ints or strings rather than request objects and build API identifiers themselves,
 * pairing the id with a fixed ObjectType. Reads run through Run, and create, update and delete run
 * inside Transaction or TransactionAsync. Units are reached through their owning measure entity
 * when listing or creating, so those paths first resolve the entity by its id.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Measurements;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.MeasureUnit;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ApiObjectIdentifier = Welletec.Polynom.Api.ApiObjectIdentifier;
using ObjectType = Welletec.Polynom.Api.ObjectType;
using IMeasureUnit = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Measurements.IMeasureUnit;
using ApiMeasureUnit = Welletec.Polynom.Api.IMeasureUnit;
using ApiMeasureEntity = Welletec.Polynom.Api.IMeasureEntity;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Measurement;

public class MeasureUnitRepository : Repository<INamedObject>, IMeasureUnitRepository
{
    private readonly ILogger<MeasureUnitRepository> _logger;

    public MeasureUnitRepository(ILogger<MeasureUnitRepository> logger, ISession session)
        : base(session)
    {
        _logger = logger;
    }


    public async Task<IMeasureUnit> GetByIdAsync(int id, IdentifiableObjectType typeId,
        CancellationToken cancellationToken = default)
        => await Run(()
                =>
            {
                // The identifier combines the id with the caller-supplied IdentifiableObjectType,
                // so the same id paired with a different type can resolve to a different object.
                // Anything not found as an API measure unit throws
                // DataNotFoundException.MeasureUnit.
                return (Session.Objects.Get<ApiMeasureUnit>(ApiObjectIdentifier.Create(id, typeId))
                        ?? throw DataNotFoundException.MeasureUnit())
                    .ToMeasureUnit();
            }
            , cancellationToken);

    public async Task<IMeasureUnit> GetByCodeAsync(string code, CancellationToken cancellationToken = default)
        => await Run(()
                => (Session.Objects.GetByCode<ApiMeasureUnit>(code)
                    ?? throw DataNotFoundException.MeasureUnit()).ToMeasureUnit()
            , cancellationToken);


    public async Task<List<IMeasureUnit>> GetUnitsByEntityIdAsync(int id, CancellationToken cancellationToken = default)
        => await Run(()
                =>
            {
                // The id is always read as a MeasureEntity identifier. When the entity is missing,
                // the exception thrown is the MeasureUnit not-found one, not MeasureEntity, so
                // callers see the same error as for a missing unit.
                var measureEntity = Session.Objects.Get<ApiMeasureEntity>(
                                        ApiObjectIdentifier.Create(id, ObjectType.MeasureEntity))
                                    ?? throw DataNotFoundException.MeasureUnit();
                // Units are sorted by Name after conversion. An entity with no units gives an
                // empty list, not an exception.
                var measureUnits = measureEntity.Units.Select(c => c.ToMeasureUnit())
                    .OrderBy(c => c.Name)
                    .ToList();
                return measureUnits;
            }
            , cancellationToken);

    public async Task<IMeasureUnit> CreateAsync(int entityId, CancellationToken cancellationToken = default)
        => await Run(()
                =>
            {
                // Uses the Transaction overload that returns a value, so the unit is created on
                // its owning entity and converted inside the same transaction. A missing entity
                // throws DataNotFoundException.MeasureEntity. The identifier comes from the base
                // class's CreateApiIdentifier, not from ApiObjectIdentifier.Create as elsewhere in
                // this class.
                return Transaction(Session, () =>
                            (Session.Objects.Get<ApiMeasureEntity>(CreateApiIdentifier(entityId, ObjectType.MeasureEntity))
                             ?? throw DataNotFoundException.MeasureEntity())
                                .CreateMeasureUnit().ToMeasureUnit());
            }
            , cancellationToken);

    public async Task DeleteAsync(int id, CancellationToken cancellationToken = default)
        => await TransactionAsync(Session, () =>
            {
                // The id is always paired with ObjectType.MeasureUnit. The lookup and Delete share
                // one transaction, so a missing unit throws before any change is made.
                var entityToDelete =
                    Session.Objects.Get<ApiMeasureUnit>(ApiObjectIdentifier.Create(id, ObjectType.MeasureUnit))
                    ?? throw DataNotFoundException.MeasureUnit();
                entityToDelete.Delete();
            }
            , cancellationToken);

    /// <summary>
    /// Each optional field is written only when HasValue is set. For example, a request carrying
    /// only FromBasicFactor changes that factor and leaves FromBasicOffset, the designations and
    /// the codes untouched. Assignments run in the order shown, inside a single TransactionAsync.
    /// </summary>
    public async Task<IMeasureUnit> UpdateAsync(IUpdateMeasureUnitRequest request,
        CancellationToken cancellationToken = default)
        => await TransactionAsync(Session, () =>
                {
                    var entity = Session.Objects.Get<ApiMeasureUnit>(request.ToApiIdentifier())
                                 ?? throw DataNotFoundException.MeasureUnit();

                    if (request.Name.HasValue)
                        entity.Name = request.Name.Value;

                    if (request.Code.HasValue)
                        entity.Code = request.Code.Value;

                    if (request.Designation.HasValue)
                        entity.Designation = request.Designation.Value;

                    if (request.FromBasicFactor.HasValue)
                        entity.FromBasicFactor = request.FromBasicFactor.Value;

                    if (request.FromBasicOffset.HasValue)
                        entity.FromBasicOffset = request.FromBasicOffset.Value;

                    if (request.CodeOkei.HasValue)
                        entity.CodeOkei = request.CodeOkei.Value;

                    if (request.InternationalDesignationOkei.HasValue)
                        entity.InternationalDesignationOkei = request.InternationalDesignationOkei.Value;

                    if (request.InternationalLiteralDesignation.HasValue)
                        entity.InternationalLiteralDesignation = request.InternationalLiteralDesignation.Value;

                    if (request.LiteralDesignation.HasValue)
                        entity.LiteralDesignation = request.LiteralDesignation.Value;

                    // Conversion inside the transaction returns the unit with every assignment
                    // above already applied.
                    return entity.ToMeasureUnit();
                }
                , cancellationToken);
}
