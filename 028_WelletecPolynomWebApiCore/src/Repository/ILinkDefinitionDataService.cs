namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The link definition data service of one user's API context.
/// </summary>
public interface ILinkDefinitionDataService : IDataService
{
}
