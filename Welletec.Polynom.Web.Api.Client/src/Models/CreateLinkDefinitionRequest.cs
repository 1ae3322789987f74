using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания определения связи
/// </summary>
public class CreateLinkDefinitionRequest : WebApiRequest, ICreateLinkDefinitionRequest
{
    /// <inheritdoc/>
    public string SourceName { get; set; } = null!;

    /// <inheritdoc/>
    public string DestinationName { get; set; } = null!;

    /// <inheritdoc/>
    public IIdentifiableObject ParentLinkDefGroup { get; set; } = null!;
}
