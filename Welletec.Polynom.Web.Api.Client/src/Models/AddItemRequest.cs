/*
 * Request adding an enumeration value to the object named by Identifier, with a nullable
 * description and four nullable value slots, bool, double, integer and string, none of which the
 * class requires.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос добавления значения перечисления
/// </summary>
public class AddItemRequest : WebApiRequest, IAddItemRequest
{
    public IIdentifiableObject Identifier { get; set; }
    public string? Description { get; set; }
    public bool? BoolValue { get; set; }
    public double? DoubleValue { get; set; }
    public int? IntegerValue { get; set; }
    public string? StringValue { get; set; }
}
