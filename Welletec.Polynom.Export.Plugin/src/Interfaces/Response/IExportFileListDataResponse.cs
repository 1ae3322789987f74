using System.Text.Json.Serialization;
using Welletec.Polynom.Export.Models.Response;

namespace Welletec.Polynom.Export.Interfaces.Response;

/// <summary>
/// Экспортированные файлы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ExportFileListDataResponse))]
public interface IExportFileListDataResponse
{
    /// <summary>
    /// Название файла
    /// </summary>
    string Name { get; set; }
    /// <summary>
    /// Размер файла в мб
    /// </summary>
    double Size { get; set; }
    /// <summary>
    /// Расширение файла
    /// </summary>
    string? Extension { get; set; }

    /// <summary>
    /// Дата создания файла
    /// </summary>
    DateTime Created { get; set; }
}
