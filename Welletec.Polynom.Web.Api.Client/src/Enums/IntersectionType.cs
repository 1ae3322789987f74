namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип пересечения условий.
/// </summary>
public enum IntersectionType
{
    And = 0,
    Or = 1,
    Strict = 2
}
