/*
 * Request model for changing a concept property source. The target is a plain
 * ConceptPropertySource reference, while all settings are Optional<T> fields: twelve flags, two
 * references and a position.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateConceptPropertySourceRequest : WebApiRequest, IUpdateConceptPropertySourceRequest
{
    public Optional<bool> IsDefaultIfEmpty { get; set; }
    public Optional<bool> IsDisplayedForSelection { get; set; }
    public Optional<bool> IsDynamic { get; set; }
    public Optional<bool> IsHidden { get; set; }
    public Optional<bool> IsIndexable { get; set; }
    public Optional<bool> IsMandatory { get; set; }
    public Optional<bool> IsNameManuallySet { get; set; }
    public Optional<bool> IsReadOnly { get; set; }
    public Optional<bool> IsSetBeforeApplying { get; set; }
    public Optional<bool> IsSpecial { get; set; }
    public Optional<bool> IsUnique { get; set; }
    public Optional<bool> IsUsedInModelFamiliesDefault { get; set; }
    public Optional<IIdentifiableObject> DefaultMeasureUnit { get; set; }
    public Optional<IIdentifiableObject> DefaultPropertyValue { get; set; }
    public Optional<int> Position { get; set; }
    /// <summary>
    /// Declared last and not wrapped in Optional; as a plain reference it defaults to null until
    /// the caller assigns it.
    /// </summary>
    public IIdentifiableObject ConceptPropertySource { get; set; }
}
