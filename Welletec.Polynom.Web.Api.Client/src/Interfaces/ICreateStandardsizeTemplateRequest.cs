/*
 * Request contract for creating a standard size designation template for an assortment from a list
 * of template properties.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания шаблона обозначения типоразмера
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateStandardsizeTemplateRequest))]
public interface ICreateStandardsizeTemplateRequest : IWebApiRequest
{
    IIdentifiableObject Assortment { get; set; }
    /// <summary>
    /// Entries of IStandardsizeTemplateProperties make up the template.
    /// </summary>
    List<IStandardsizeTemplateProperties> StandardsizeDesignationTemplate { get; set; }
    /// <summary>
    /// A non-nullable bool, so it always serializes as true or false.
    /// </summary>
    bool RemoveLeadingPrefix { get; set; }
}
