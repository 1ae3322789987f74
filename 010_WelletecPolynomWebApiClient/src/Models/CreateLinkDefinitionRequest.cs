using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания определения связи
/// </summary>
public class CreateLinkDefinitionRequest : WebApiRequest, ICreateLinkDefinitionRequest
{
}
