using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Классификатор свойства поиска.
/// </summary>
public class SearchPropertyQualifier : AccessControlObject, ISearchPropertyQualifier
{
    /// <summary>
    /// Идентификатор
    /// </summary>
    public string Id { get; set; } = string.Empty;

    /// <summary>
    /// Источник свойств для связанного концепта
    /// </summary>
    public IConceptPropertySource? ConceptPropertySource { get; set; }

    /// <summary>
    /// Определение свойства
    /// </summary>
    public IPropertyDefinition? PropertyDefinition { get; set; }
}
