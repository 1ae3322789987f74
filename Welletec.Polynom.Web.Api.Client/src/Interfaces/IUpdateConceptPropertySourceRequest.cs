/*
 * Carries a partial update for a concept property source. Fifteen Optional fields hold the
 * possible changes: twelve flags, two object references and a position. ConceptPropertySource is
 * the plain reference that picks the source to update.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Every setting is Optional and sent only when set, so a single flag can change alone.
/// ConceptPropertySource, the one plain field, starts null.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateConceptPropertySourceRequest))]
public interface IUpdateConceptPropertySourceRequest : IWebApiRequest
{
    Optional<bool> IsDefaultIfEmpty { get; set; }
    Optional<bool> IsDisplayedForSelection { get; set; }
    Optional<bool> IsDynamic { get; set; }
    Optional<bool> IsHidden { get; set; }
    Optional<bool> IsIndexable { get; set; }
    Optional<bool> IsMandatory { get; set; }
    Optional<bool> IsNameManuallySet { get; set; }
    Optional<bool> IsReadOnly { get; set; }
    Optional<bool> IsSetBeforeApplying { get; set; }
    Optional<bool> IsSpecial { get; set; }
    Optional<bool> IsUnique { get; set; }
    Optional<bool> IsUsedInModelFamiliesDefault { get; set; }
    /// <summary>
    /// The reference is wrapped in Optional, so leaving it unset differs from setting it.
    /// </summary>
    Optional<IIdentifiableObject> DefaultMeasureUnit { get; set; }
    Optional<IIdentifiableObject> DefaultPropertyValue { get; set; }
    /// <summary>
    /// Leaving Position unset keeps the current position; setting it to zero is a real change.
    /// </summary>
    Optional<int> Position { get; set; }
    IIdentifiableObject ConceptPropertySource { get; set; }
}
