/*
 * Identifies a base class of a link in one of two ways: by absolute code or by object reference.
 * Both are wrapped in Optional, so either one can be left unset.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Идентификатор базового класса связи
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptIdentifier))]
public interface IConceptIdentifier
{
    Optional<string?> AbsoluteCode { get; set; }
    Optional<IIdentifiableObject> Identifier { get; set; }
}
