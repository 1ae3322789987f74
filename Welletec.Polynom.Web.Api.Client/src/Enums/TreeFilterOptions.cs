namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Параметры фильтрации дерева.
/// </summary>
public enum TreeFilterOptions
{
    None = 0,
    Name = 1,
    Description = 2,
    Code = 4,
    AbsoluteCode = 8,
    ClassIdentifier = 16,
    Default = 1,
    ShowForeignV6 = 32,
    Remember = 64,
    AtAnyLevel = 128,
    AtThisLevel = 256,
    BySubstring = 512,
    ByRegex = 1024,
    IncludeParent = 2048,
    All = Name | Description | Code | AbsoluteCode | ClassIdentifier,
    /// <summary>Признак K.</summary>
    K = 16384,
    /// <summary>Признак D.</summary>
    D = 32768,
    /// <summary>Признак F.</summary>
    F = 65536,
    /// <summary>По дате и времени события.</summary>
    DateTime = 4096,
    /// <summary>По пользователю.</summary>
    User = 8192
}
