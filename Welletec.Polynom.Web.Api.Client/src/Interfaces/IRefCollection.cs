namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Коллекция простых объектов (используется для разрыва циклических связей C#/JS)
/// </summary>
/// <typeparam name="T">Вид простого объекта</typeparam>
public interface IRefCollection<T>
{
}
