/*
 * Request contract for deleting several property definition groups at once, addressed by integer
 * ids.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс - обертка для выходного параметра метода Вебапи ActionInvoker/deleteManyPropertyDefinitionGroups
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteManyPropertyDefinitionGroupsRequest))]
public interface IDeleteManyPropertyDefinitionGroupsRequest : IWebApiRequest
{
    /// <summary>
    /// Plain integer ids, unlike IDeleteManyRequest, which takes identifier objects.
    /// </summary>
    List<int> GroupIds { get; set; }
}
