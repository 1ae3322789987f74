namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The link instance data service of one user's API context.
/// </summary>
public interface ILinkInstanceDataService : IDataService
{
}
