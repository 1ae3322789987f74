/*
 * Request to create a named element catalog under the reference given by Reference, which starts
 * null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания каталога элементов
/// </summary>
public class CreateElementCatalogRequest : WebApiRequest, ICreateElementCatalogRequest
{
    public IIdentifiableObject Reference { get; set; }
    public string Name { get; set; } = string.Empty;
}
