/*
 * Unlike the document and element with-values requests, this one does not extend the plain
 * creation request, so it carries no name, and it calls its group ViewpointGroup.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс-обертка для входного параметра метода вебапи ActionInvoker/createViewpointWithValues
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateViewpointWithValuesRequest))]
public interface ICreateViewpointWithValuesRequest : IWebApiRequest
{
    /// <summary>
    /// Declared non-nullable here, whereas the other with-values requests allow null.
    /// </summary>
    IAblePropertyValuesRequest Values { get; set; }
    List<IIdentifiableObject> AddedOwnConcepts { get; set; }
    List<IPropertyValueItem> Properties { get; set; }
    IIdentifiableObject ViewpointGroup { get; set; }
}
