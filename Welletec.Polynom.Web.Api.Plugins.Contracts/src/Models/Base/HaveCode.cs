/*
 * Plain model holding an optional code string, which is null until assigned.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class HaveCode : IHaveCode
    {
        public string? Code { get; set; }
    }
}
