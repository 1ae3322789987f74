/*
 * Update request for a measure entity, adding an Optional basic unit reference, code and name to
 * UpdateRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateMeasureEntityRequest : UpdateRequest, IUpdateMeasureEntityRequest
{
    public Optional<IIdentifiableObject> BasicUnit { get; set; }
    public Optional<string> Code { get; set; }
    public Optional<string> Name { get; set; }
}
