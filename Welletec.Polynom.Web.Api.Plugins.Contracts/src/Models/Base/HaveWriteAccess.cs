/*
 * Obsolete model holding only a write-access flag; its obsolete messages name IHaveAccessRight and
 * AccessRight as the replacements.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
	[System.Obsolete("Устаревший класс. Используйте IHaveAccessRight")]
    public class HaveWriteAccess : IHaveWriteAccess
	{
        [System.Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
	}
}
