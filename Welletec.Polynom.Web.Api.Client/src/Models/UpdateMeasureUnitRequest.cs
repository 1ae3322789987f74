/*
 * Update request for a measure unit. Codes, designations, name and the from-basic factor are
 * Optional fields layered on UpdateRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateMeasureUnitRequest : UpdateRequest, IUpdateMeasureUnitRequest
{
    public Optional<string> Code { get; set; }
    public Optional<string> CodeOkei { get; set; }
    public Optional<string> Designation { get; set; }
    public Optional<double> FromBasicFactor { get; set; }
    /// <summary>
    /// FromBasicOffset is a nullable double rather than Optional&lt;double&gt;, so it starts as
    /// null.
    /// </summary>
    public double? FromBasicOffset { get; set; }
    public Optional<string> InternationalDesignationOkei { get; set; }
    public Optional<string> InternationalLiteralDesignation { get; set; }
    public Optional<string> LiteralDesignation { get; set; }
    public Optional<string> Name { get; set; }
}
