/*
 * Request contract for creating a material. It links a material group, two documents and an
 * assortment by identifier and can carry property values; serialized through CreateMaterial.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания материала
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateMaterial))]
public interface ICreateMaterial : IWebApiRequest
{
    IIdentifiableObject MaterialGroup { get; set; }
    IIdentifiableObject MaterialDocument { get; set; }
    IIdentifiableObject StandardSpecificationsDocument { get; set; }
    IIdentifiableObject Assortment { get; set; }
    /// <summary>
    /// The only nullable member; the group, documents and assortment are declared non-nullable.
    /// </summary>
    IAblePropertyValuesRequest? PropertyValues { get; set; }
    List<IPropertyValueItem> Properties { get; set; }
    List<IIdentifiableObject> AddedOwnConcepts { get; set; }
}
