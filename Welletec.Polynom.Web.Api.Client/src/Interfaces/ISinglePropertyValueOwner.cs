namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Владелец одного значения свойства
/// </summary>
public interface ISinglePropertyValueOwner
{
}
