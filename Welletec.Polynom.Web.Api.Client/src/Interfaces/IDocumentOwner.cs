namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Владелец документов
/// </summary>
public interface IDocumentOwner
{
}
