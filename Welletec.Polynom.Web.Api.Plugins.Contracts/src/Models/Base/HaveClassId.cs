/*
 * Plain model holding an optional class identifier string, which is null until set.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class HaveClassId : IHaveClassId
    {
        public string? ClassId { get; set; }
    }
}
