/*
 * Request attaching the position named by PositionIdentifier to the object named by Identifier;
 * both references start null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос добавления должности пользователю
/// </summary>
public class AddPositionRequest : WebApiRequest, IAddPositionRequest
{
    public IIdentifiableObject Identifier { get; set; }
    public IIdentifiableObject PositionIdentifier { get; set; }
}
