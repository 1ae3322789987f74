/*
 * Model for a user's restricted-list settings: two boolean flags, both false by default, plus a
 * list of per-list settings entries.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAdditionalUserOptions" />
public class AdditionalUserOptions : AccessControlObject, IAdditionalUserOptions
{
    public bool IsSuitableForAllRestrictedLists { get; set; }
    public bool IsWithoutAllRestrictedLists { get; set; }
    /// <summary>
    /// Starts empty rather than null, so entries can be added without a null check.
    /// </summary>
    public List<IUserOptionsForRestrictedList> UserOptionsForRestrictedLists { get; set; } = new();
}
