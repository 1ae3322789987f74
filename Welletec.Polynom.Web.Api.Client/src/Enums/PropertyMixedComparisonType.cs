/*
 * Lists the kinds of comparison for property values; None is 0, so an unset field reads as None.
 */
namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип сравнения значений свойств.
/// </summary>
public enum PropertyMixedComparisonType
{
    None = 0,
    Binary = 1,
    BooleanBased = 2,
    Color = 3,
    DateTime = 4,
    TextBased = 5,
    Image = 6,
    Numeric = 7,
    Optical = 8,
    Guid = 9,
    Table = 10
}
