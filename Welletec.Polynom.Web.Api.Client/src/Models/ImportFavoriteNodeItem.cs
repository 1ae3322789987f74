namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Узел импортируемого файла избранного: группа с вложенными узлами.
/// </summary>
public class ImportFavoriteNodeItem
{
    public string? Name { get; set; }
    public string? Guid { get; set; }
    public List<ImportFavoriteNodeItem> InnerNodes { get; set; } = [];
}
