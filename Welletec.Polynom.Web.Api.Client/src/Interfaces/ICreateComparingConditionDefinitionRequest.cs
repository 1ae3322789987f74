using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания определения условия сравнения
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateComparingConditionDefinitionRequest))]
public interface ICreateComparingConditionDefinitionRequest : IWebApiRequest
{
    /// <summary>
    /// Определение связи
    /// </summary>
    IIdentifiableObject LinkDefinition { get; set; }
    /// <summary>
    /// Наименование условия сравнения
    /// </summary>
    string? Name { get; set; }
}
