namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Роль в определении связи.
/// </summary>
public enum RoleInLinkDefinition
{
    NotArranged = 0,
    SourceRole = 1,
    DestinationRole = 2
}
