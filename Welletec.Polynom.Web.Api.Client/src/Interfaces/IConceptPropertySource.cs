/*
 * Describes a data source bound to a concept. It extends IContractPropertySource with a nullable
 * reference to that concept and an IsInherited flag.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Базовый класс источника данных для свойства-источника данных
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptPropertySource))]
public interface IConceptPropertySource : IContractPropertySource
{
    INamedObject? Concept { get; set; }
    bool IsInherited { get; set; }
}
