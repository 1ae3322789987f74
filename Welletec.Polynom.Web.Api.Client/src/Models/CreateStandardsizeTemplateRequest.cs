/*
 * Request that sets the standard size designation template of an assortment. It carries a list of
 * template property entries and a flag for the leading prefix.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания шаблона обозначения типоразмера
/// </summary>
public class CreateStandardsizeTemplateRequest : WebApiRequest, ICreateStandardsizeTemplateRequest
{
    public IIdentifiableObject Assortment { get; set; }
    /// <summary>
    /// Starts empty, not null.
    /// </summary>
    public List<IStandardsizeTemplateProperties> StandardsizeDesignationTemplate { get; set; } = new();
    public bool RemoveLeadingPrefix { get; set; }
}
