/*
 * Link definition directions as fixed numeric codes, from None (0) to ToRelated (9).
 */
namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Направление определения связи.
/// </summary>
public enum LinkDefinitionDirection
{
    None = 0,
    Forward = 1,
    Backward = 2,
    Upward = 3,
    Downward = 4,
    Equal = 5,
    Symmetric = 6,
    InverseSymmetric = 7,
    ToSource = 8,
    ToRelated = 9
}
