/*
 * A concept as sent through the web API: its list of property sources, and the optional
 * definitions, measure entities, measure units and property values it carries.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Базовый класс увязки и фильтра дерева
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Concept))]
public interface IConcept : IContractBase
{
    IAblePropertyDefinitions? Definitions { get; set; }
    List<IConceptPropertySource> ConceptPropertySources { get; set; }
    IAbleMeasureEntities? MeasureEntities { get; set; }
    IAbleMeasureUnits? MeasureUnits { get; set; }
    /// <summary>
    /// The super concept is held only as an identifiable object, so no full concept nests here.
    /// </summary>
    IIdentifiableObject? SuperConcept { get; set; }
    IAblePropertyValues? Values { get; set; }
}
