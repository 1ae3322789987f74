using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Данные запроса настройки прав для выбранного базового класса или словаря концептов
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptRightSettingsRequest))]
public interface IConceptRightSettingsRequest : IGroupConceptsEditRequest
{
    IConceptStructureRight Right { get; set; }
}
