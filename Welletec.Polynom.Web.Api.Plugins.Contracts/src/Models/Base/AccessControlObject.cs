/*
 * Obsolete identifiable model that carries a single write-access flag. Its obsolete message names
 * IClassificationAccessRight as the type to use instead.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
	[System.Obsolete("Устаревший класс. Используйте IClassificationAccessRight")]
    public class AccessControlObject : IdentifiableObject, IAccessControlObject
    {
        
		/// <summary>
		/// The flag holds only true or false, with no access level; the obsolete message names
		/// AccessRight as its replacement.
		/// </summary>
		[System.Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
