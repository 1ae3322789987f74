namespace Welletec.Polynom.Web.Api.Core.Interfaces;

public interface IAnonymousPolynomApiService
{
    /// <summary>
    /// The anonymous context of the storage with this name.
    /// </summary>
    IAnonymousPolynomApi GetApi(string storageName);
}
