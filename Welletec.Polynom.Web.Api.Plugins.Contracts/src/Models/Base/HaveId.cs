/*
 * Plain model holding a string identifier that starts empty rather than null.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class HaveId : IHaveId
    {
        public string Id { get; set; } = string.Empty;
    }
}
