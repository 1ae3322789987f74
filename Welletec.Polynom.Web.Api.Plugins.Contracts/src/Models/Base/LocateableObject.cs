/*
 * Identifiable model adding an optional location and an applicability, which defaults to
 * Forbidden, the zero member.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class LocateableObject : IdentifiableObject, ILocateableObject
    {
        public string? Location { get; set; }
        public Applicability Applicability { get; set; }
    }
}
