namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Full-text search over the catalogue objects of one session.
/// </summary>
public interface ISearchService
{
}
