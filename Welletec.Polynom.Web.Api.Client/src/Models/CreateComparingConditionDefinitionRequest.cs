using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания определения условия сравнения
/// </summary>
public class CreateComparingConditionDefinitionRequest : WebApiRequest, ICreateComparingConditionDefinitionRequest
{
    /// <inheritdoc/>
    public IIdentifiableObject LinkDefinition { get; set; } = null!;

    /// <inheritdoc/>
    public string? Name { get; set; }
}
