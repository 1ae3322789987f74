namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Классификатор свойства поиска.
/// </summary>
public interface ISearchPropertyQualifier : IHaveId, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
{
    /// <summary>
    /// Получение источника свойств для связанного концепта.
    /// </summary>
    IConceptPropertySource? ConceptPropertySource { get; set; }

    /// <summary>
    /// Определение свойства.
    /// </summary>
    IPropertyDefinition? PropertyDefinition { get; set; }
}
