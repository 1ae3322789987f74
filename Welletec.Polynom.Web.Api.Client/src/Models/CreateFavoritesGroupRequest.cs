/*
 * Request to create a named favorites group under Parent; Parent starts null and Name starts
 * empty.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания группы избранного
/// </summary>
public class CreateFavoritesGroupRequest : WebApiRequest, ICreateFavoritesGroupRequest
{
    public IIdentifiableObject Parent { get; set; }
    public string Name { get; set; } = string.Empty;
}
