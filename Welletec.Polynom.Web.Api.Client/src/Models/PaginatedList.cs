using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Страничный список
/// </summary>
public class PaginatedList<T> : Paginated, IPaginatedList<T>
{
    /// <summary>
    /// Конструктор
    /// </summary>
    public PaginatedList()
    {

    }

    /// <summary>
    /// Коллекция элементов
    /// </summary>
    /// <remarks>
    /// Пустая коллекция, если <see cref="Paginated.TotalCount"/> равно 0
    /// </remarks>
    public List<T> Items { get; set; } = new List<T>();
}
