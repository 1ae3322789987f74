namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Разделение по страницам элементов определенного типа
/// </summary>
public partial interface IPaginatedList<T> : IPaginated
{
    /// <summary>
    /// Элементы
    /// </summary>
   System.Collections.Generic.List<T> Items { get; set; }

}
