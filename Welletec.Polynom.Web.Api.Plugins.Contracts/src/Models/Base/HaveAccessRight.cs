/*
 * Plain model holding one access right, which defaults to None because None has the value 0.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class HaveAccessRight : IHaveAccessRight
    {
        public AccessRights AccessRight { get; set; }
    }
}
