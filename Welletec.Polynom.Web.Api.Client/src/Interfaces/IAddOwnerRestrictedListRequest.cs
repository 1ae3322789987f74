/*
 * Requests that an owner be added to a restricted list. It extends IIdentifierRequest instead of
 * IWebApiRequest directly, and adds an Owner reference to whatever that base already carries.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос добавления владельца ограничительного перечня
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddOwnerRestrictedListRequest))]
public interface IAddOwnerRestrictedListRequest : IIdentifierRequest
{
    IIdentifiableObject Owner { get; set; }
}
