/*
 * Describes a ticket as it appears in search results: an identifiable, named, access-controlled
 * item with an icon, whose number is held as a string.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Polymorphic JSON maps this interface to SearchResultTicket, and an unlisted derived type falls
/// back to the base type instead of throwing.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SearchResultTicket))]
public interface ISearchResultTicket : IIdentifiableObject, IHaveWriteAccess, IAccessControlObject, IHaveIcon, INamedObject, IHaveName
{
    /// <summary>
    /// Номер.
    /// </summary>
    string? Number { get; set; }
}
