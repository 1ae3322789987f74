/*
 * Request to create a standard size in an assortment from element creation data; both members stay
 * null until set.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания типоразмера
/// </summary>
public class CreateStandardsizeRequest : WebApiRequest, ICreateStandardsizeRequest
{
    public ICreateElementWithValuesRequest StandartsizeValue { get; set; }
    public IIdentifiableObject Assortment { get; set; }
}
