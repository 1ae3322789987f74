/*
 * Request to create a named concept. Parent is optional and may stay null, while Name defaults to
 * empty.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания понятия
/// </summary>
public class CreateConceptRequest : WebApiRequest, ICreateConceptRequest
{
    public IIdentifiableObject? Parent { get; set; }
    public string Name { get; set; } = string.Empty;
}
