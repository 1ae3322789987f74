namespace Welletec.Polynom.Web.Api.Client.Interfaces.Impl;

/// <summary>
/// Запрос без данных
/// </summary>
public class EmptyRequest : WebApiRequest
{
}
