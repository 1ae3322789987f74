/*
 * Plain model holding an icon code and an optional color, which is null when unset.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class HaveIcon : IHaveIcon
    {
        public int IconCode { get; set; }
        public int? IconColor { get; set; }
    }
}
