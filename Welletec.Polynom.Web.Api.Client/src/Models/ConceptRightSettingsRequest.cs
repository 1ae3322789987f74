using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса настройки прав для выбранного базового класса или словаря концептов
/// </summary>
public class ConceptRightSettingsRequest : GroupConceptsEditRequest, IConceptRightSettingsRequest
{
    /// <summary>
    /// Право для группы или пользователя
    /// </summary>
    public IConceptStructureRight Right { get; set; }
}
