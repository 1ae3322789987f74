/*
 * Request model for a property definition using plain fields. The strings start null, and the
 * nullable measure entity id and type start null too.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdatePropertyDefinitionRequest : IdentifierRequest, IUpdatePropertyDefinitionRequest
{
    public string Code { get; set; }
    public string Description { get; set; }
    public int? MeasureEntityId { get; set; }
    public string Name { get; set; }
    public PropertyType? Type { get; set; }
}
