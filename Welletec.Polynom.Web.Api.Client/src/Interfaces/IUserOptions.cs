/*
 * User options contract as read back: additional options and the favorites catalog may be null,
 * stored conditions are identifiable references, and UserOptions is its one registered derived
 * type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UserOptions))]
public interface IUserOptions : IAccessControlObject
{
    IAdditionalUserOptions? AdditionalUserOptions { get; set; }
    IIdentifiableObject? FavoritesCatalog { get; set; }
    List<IIdentifiableObject> StoredConditions { get; set; }
    bool ObjectsAutoSave { get; set; }
    bool ViewApplicableOnly { get; set; }
}
