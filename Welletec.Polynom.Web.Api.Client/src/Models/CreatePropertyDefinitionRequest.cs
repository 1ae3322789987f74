/*
 * Request to create a property definition. It addresses the group by a plain int id rather than by
 * an object reference.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания определения свойства
/// </summary>
public class CreatePropertyDefinitionRequest : WebApiRequest, ICreatePropertyDefinitionRequest
{
    public int GroupId { get; set; }
    public IdentifiableObjectType TypeId { get; set; }
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Description, Code and MeasureEntityId are optional and stay null when not given.
    /// </summary>
    public string? Description { get; set; }
    public string? Code { get; set; }
    public int? MeasureEntityId { get; set; }
}
