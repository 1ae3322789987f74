namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Режим фильтрации элементов.
/// </summary>
public enum FilterMode
{
    /// <summary>
    /// Начинается с указанного текста.
    /// </summary>
    StartWith = 0,

    /// <summary>
    /// Содержит указанный текст.
    /// </summary>
    Contains = 1,

    /// <summary>
    /// Содержит указанный текст как отдельное слово.
    /// </summary>
    MatchText = 2
}
