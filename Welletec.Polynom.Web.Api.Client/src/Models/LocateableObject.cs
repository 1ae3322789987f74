/*
 * Identifiable object extended with an applicability value and a location string that defaults to
 * empty instead of null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LocateableObject : IdentifiableObject, ILocateableObject
    {
        public Applicability Applicability { get; set; }
        public string Location { get; set; } = string.Empty;
    }
}
