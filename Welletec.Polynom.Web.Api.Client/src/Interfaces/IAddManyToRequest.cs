/*
 * Requests that several objects be added to one owner. Items lists the objects to attach and Owner
 * identifies the single target they are attached to.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос добавления нескольких объектов к владельцу
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddManyToRequest))]
public interface IAddManyToRequest : IWebApiRequest
{
    List<IIdentifiableObject> Items { get; set; }
    IIdentifiableObject Owner { get; set; }
}
