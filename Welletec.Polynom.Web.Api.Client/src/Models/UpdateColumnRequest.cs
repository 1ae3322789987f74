/*
 * Request model for changing one table column. Two identifier references name the target, and
 * every other setting is an Optional<T> field.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateColumnRequest : WebApiRequest, IUpdateColumnRequest
{
    /// <summary>
    /// Plain reference, not wrapped in Optional, so it stays null until the caller assigns it.
    /// </summary>
    public IIdentifiableObject ColumnIdentifier { get; set; }
    public IIdentifiableObject Identifier { get; set; }
    public Optional<bool> IsDefaultIfEmpty { get; set; }
    public Optional<bool> IsDynamic { get; set; }
    public Optional<bool> IsHidden { get; set; }
    public Optional<bool> IsIndexable { get; set; }
    public Optional<bool> IsMandatory { get; set; }
    public Optional<bool> IsReadOnly { get; set; }
    public Optional<bool> IsUnique { get; set; }
    public Optional<bool> IsUniqueInTable { get; set; }
    public Optional<string> NameInTable { get; set; }
    public Optional<IAblePropertyValues> Values { get; set; }
}
