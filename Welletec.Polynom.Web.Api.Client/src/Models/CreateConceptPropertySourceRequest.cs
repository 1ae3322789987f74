/*
 * Request that pairs a concept with a property definition to create a concept property source;
 * both references start null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания источника свойства понятия
/// </summary>
public class CreateConceptPropertySourceRequest : WebApiRequest, ICreateConceptPropertySourceRequest
{
    public IIdentifiableObject Concept { get; set; }
    public IIdentifiableObject PropertyDefinition { get; set; }
}
