/*
 * Plain model holding an absolute code that starts as an empty string rather than null.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class HaveAbsoluteCode : IHaveAbsoluteCode
    {
        public string AbsoluteCode { get; set; } = string.Empty;
    }
}
