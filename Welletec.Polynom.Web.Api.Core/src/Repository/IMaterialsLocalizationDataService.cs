namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The materials localization data service of one user's API context.
/// </summary>
public interface IMaterialsLocalizationDataService : IDataService
{
    string GetTranslateValue(string parameterName, string defaultValue);
}
