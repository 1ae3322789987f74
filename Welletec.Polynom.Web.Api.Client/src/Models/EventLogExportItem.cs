namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Файл выгрузки журнала событий
/// </summary>
public class EventLogExportItem
{
    /// <summary>
    /// Имя файла
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Размер файла [МБ]
    /// </summary>
    public double Size { get; set; }
}
