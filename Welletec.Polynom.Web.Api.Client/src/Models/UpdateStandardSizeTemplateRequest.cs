/*
 * Request model for an assortment's standard size designation template: a list of template
 * properties, empty by default, and a prefix-removal flag that defaults to false.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateStandardSizeTemplateRequest : WebApiRequest, IUpdateStandardSizeTemplateRequest
{
    public List<IStandardsizeTemplateProperties> StandardsizeDesignationTemplate { get; set; } = new List<IStandardsizeTemplateProperties>();
    public IIdentifiableObject Assortment { get; set; }
    public bool RemoveLeadingPrefix { get; set; }
}
