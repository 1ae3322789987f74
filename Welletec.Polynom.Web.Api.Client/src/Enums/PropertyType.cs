namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип свойства.
/// </summary>
public enum PropertyType
{
    Null = 0,
    Double = 1,
    String = 2,
    Boolean = 3,
    Color = 4,
    Optic = 5,
    DateTime = 6,
    Image = 7,
    Rtf = 8,
    Enum = 9,
    Set = 10,
    Integer = 11,
    Binary = 12,
    Guid = 13,
    EnumBool = 14,
    EnumDouble = 15,
    EnumInt = 16,
    EnumString = 17,
    Table = 18,
    Number = 19,
    Reference = 20,

    /// <summary>
    /// Свойство с вложенными источниками свойств (номер свободен и в перечислении каталога).
    /// </summary>
    Nested = 26
}
