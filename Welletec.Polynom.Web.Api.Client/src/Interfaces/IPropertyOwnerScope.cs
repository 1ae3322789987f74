namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Область поиска владельцев свойств
/// </summary>
public interface IPropertyOwnerScope
{
}
