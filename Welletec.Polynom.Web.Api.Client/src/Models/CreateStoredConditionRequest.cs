/*
 * Request to save a named search condition in the scope given by OwnerScope, which starts null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос сохранения условия поиска
/// </summary>
public class CreateStoredConditionRequest : WebApiRequest, ICreateStoredConditionRequest
{
    public IIdentifiableObject OwnerScope { get; set; }
    public string Name { get; set; } = string.Empty;
}
