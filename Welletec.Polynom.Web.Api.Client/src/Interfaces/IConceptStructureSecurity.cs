/*
 * Pairs a concept with the list of structure rights that apply to it. Each entry in the list is an
 * IConceptStructureRight with its own subject.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Права доступа к базовому классу по структуре
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptStructureSecurity))]
public interface IConceptStructureSecurity
{
    IConcept Concept { get; set; }
    List<IConceptStructureRight> Rights { get; set; }
}
