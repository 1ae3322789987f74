using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;

/// <summary>
/// The anonymous measure entity data service of the API context without a signed-in user.
/// </summary>
public interface IAnonymousMeasureEntityDataService : IDataService
{
    Task<List<IMeasureEntity>> GetAllAsync(CancellationToken cancellationToken = default);

    Task<IMeasureEntity> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken = default);

    Task<IMeasureEntity> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    Task<IMeasureEntity> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default);
}
