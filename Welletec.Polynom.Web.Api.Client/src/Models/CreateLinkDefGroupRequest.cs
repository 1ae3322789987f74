using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания группы определений связей
/// </summary>
public class CreateLinkDefGroupRequest : WebApiRequest, ICreateLinkDefGroupRequest
{
    /// <inheritdoc/>
    public string Name { get; set; } = null!;

    /// <inheritdoc/>
    public IIdentifiableObject ParentLinkDefGroup { get; set; } = null!;
}
