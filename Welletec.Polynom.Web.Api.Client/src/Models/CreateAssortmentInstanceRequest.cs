/*
 * Request that combines new element data with references to an assortment, a material and a
 * standard size.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания экземпляра сортамента
/// </summary>
public class CreateAssortmentInstanceRequest : WebApiRequest, ICreateAssortmentInstanceRequest
{
    /// <summary>
    /// None of these four properties has an initializer, so each stays null until the caller sets
    /// it.
    /// </summary>
    public ICreateElementWithValuesRequest AssortmentInstanceData { get; set; }
    public IIdentifiableObject Assortment { get; set; }
    public IIdentifiableObject Material { get; set; }
    public IIdentifiableObject StandardSize { get; set; }
}
