/*
 * Request to create an assortment from a group, two documents and a material, plus an optional
 * values block, a property list and a list of added own concepts.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания сортамента
/// </summary>
public class CreateAssortmentRequest : WebApiRequest, ICreateAssortmentRequest
{
    public IIdentifiableObject AssortmentGroup { get; set; }
    public IIdentifiableObject AssortmentDocument { get; set; }
    public IIdentifiableObject StandardSpecificationsDocument { get; set; }
    public IIdentifiableObject Material { get; set; }
    /// <summary>
    /// Nullable, unlike the two lists below, which start empty.
    /// </summary>
    public IAblePropertyValuesRequest? PropertyValues { get; set; }
    public List<IPropertyValueItem> Properties { get; set; } = new();
    public List<IIdentifiableObject> AddedOwnConcepts { get; set; } = new();
}
