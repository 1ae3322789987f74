/*
 * Plain model holding an external identifier that starts as an empty string, so it is not null by
 * default.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class HaveExternalId : IHaveExternalId
    {
        public string ExternalId { get; set; } = string.Empty;
    }
}
