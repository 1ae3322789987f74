/*
 * Requests that an assortment be created from a group, two documents and a material, all given as
 * identifiers. Property values can be passed two ways: as the nullable grouped
 * IAblePropertyValuesRequest or as the flat Properties list. AddedOwnConcepts lists the concepts
 * to attach.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания сортамента
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateAssortmentRequest))]
public interface ICreateAssortmentRequest : IWebApiRequest
{
    IIdentifiableObject AssortmentGroup { get; set; }
    IIdentifiableObject AssortmentDocument { get; set; }
    IIdentifiableObject StandardSpecificationsDocument { get; set; }
    IIdentifiableObject Material { get; set; }
    IAblePropertyValuesRequest? PropertyValues { get; set; }
    List<IPropertyValueItem> Properties { get; set; }
    List<IIdentifiableObject> AddedOwnConcepts { get; set; }
}
