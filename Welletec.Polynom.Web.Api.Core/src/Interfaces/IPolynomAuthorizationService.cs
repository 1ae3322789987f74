namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Finds the API context of the current request's user and checks the user's rights.
/// </summary>
public interface IPolynomAuthorizationService
{
    Task<IPolynomApi> GetApi(CancellationToken cancellationToken);
}
