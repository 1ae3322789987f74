/*
 * Request to create a material from a group, a material document, a standards document and an
 * assortment, with optional initial property data.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания материала
/// </summary>
public class CreateMaterial : WebApiRequest, ICreateMaterial
{
    public IIdentifiableObject MaterialGroup { get; set; }
    public IIdentifiableObject MaterialDocument { get; set; }
    public IIdentifiableObject StandardSpecificationsDocument { get; set; }
    public IIdentifiableObject Assortment { get; set; }
    /// <summary>
    /// Only this block is nullable; the two lists below start empty.
    /// </summary>
    public IAblePropertyValuesRequest? PropertyValues { get; set; }
    public List<IPropertyValueItem> Properties { get; set; } = new();
    public List<IIdentifiableObject> AddedOwnConcepts { get; set; } = new();
}
