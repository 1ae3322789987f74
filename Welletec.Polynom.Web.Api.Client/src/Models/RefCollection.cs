using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Коллекция простых объектов (используется для разрыва циклических связей C#/JS)
    /// </summary>
    /// <typeparam name="T">Вид простого объекта</typeparam>
    public class RefCollection<T> : IRefCollection<T>
    {
    }
}
