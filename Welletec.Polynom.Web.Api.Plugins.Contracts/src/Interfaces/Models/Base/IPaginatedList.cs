namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;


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
