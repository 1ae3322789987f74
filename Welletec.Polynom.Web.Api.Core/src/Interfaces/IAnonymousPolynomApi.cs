using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;

namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// The API context of requests without a signed-in user, one per storage.
/// </summary>
public interface IAnonymousPolynomApi
{
    bool HasSession { get; }

    string SessionId { get; }

    string HubConnectionId { get; set; }

    IAnonymousMeasureEntityDataService GetMeasureEntityRepository();

    IAnonymousMeasureUnitDataService GetMeasureUnitRepository();

    IAnonymousMeasureDataService GetMeasureRepository();
}
