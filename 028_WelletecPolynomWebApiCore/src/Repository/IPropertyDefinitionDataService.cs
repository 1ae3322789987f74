namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property definition data service of one user's API context.
/// </summary>
public interface IPropertyDefinitionDataService : IDataService
{
}
