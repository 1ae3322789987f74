namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property definition group data service of one user's API context.
/// </summary>
public interface IPropertyDefinitionGroupDataService : IDataService
{
}
