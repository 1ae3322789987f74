/*
 * Plain model holding an applicability; its default is the zero member, Forbidden, not Allowed as
 * in ApplicableObject.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class HaveApplicability : IHaveApplicability
    {
        public Applicability Applicability { get; set; }
    }
}
