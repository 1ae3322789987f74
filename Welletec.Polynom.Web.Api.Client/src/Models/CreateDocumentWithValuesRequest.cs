/*
 * Extends the document creation request with initial property data: an optional values block, a
 * property list and added own concepts.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания документа со значениями свойств
/// </summary>
public class CreateDocumentWithValuesRequest : CreateDocumentRequest, ICreateDocumentWithValuesRequest
{
    /// <summary>
    /// Only Values may be null; both lists start empty.
    /// </summary>
    public IAblePropertyValuesRequest? Values { get; set; }
    public List<IPropertyValueItem> Properties { get; set; } = new();
    public List<IIdentifiableObject> AddedOwnConcepts { get; set; } = new();
}
