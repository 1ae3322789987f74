using System.Text.Json.Serialization;

namespace Welletec.Polynom.Export.Models.Response;

using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Export.Interfaces.Response;

/// <summary>
/// Экспортированные файлы
/// </summary>
public class ExportFileListDataResponse : IdentifiableObject, IExportFileListDataResponse
{
    /// <summary>
    /// Название файла
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Размер файла в мб
    /// </summary>
    public double Size { get; set; }

    /// <summary>
    /// Расширение файла
    /// </summary>
    public string? Extension { get; set; }

    /// <summary>
    /// Дата создания файла
    /// </summary>
    public DateTime Created { get; set; }
    
    /// <summary>
    /// Each read builds a new empty instance: Name is empty, Size is zero, Created is the default
    /// date, so callers never share or mutate one object.
    /// </summary>
    public static IExportFileListDataResponse DefaultObject
    {
        get { return new ExportFileListDataResponse(); }
    }
}
