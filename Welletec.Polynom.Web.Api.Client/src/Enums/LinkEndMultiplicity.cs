/*
 * Link end multiplicities as fixed numeric codes, from None (0) to OneOrMany (10).
 */
namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Кратность конца связи.
/// </summary>
public enum LinkEndMultiplicity
{
    None = 0,
    Unspecified = 1,
    Zero = 2,
    ZeroOnly = 3,
    One = 4,
    ZeroOrOne = 5,
    ZeroToOne = 6,
    OneOrZero = 7,
    Many = 8,
    ZeroOrMany = 9,
    OneOrMany = 10
}
