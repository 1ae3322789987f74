using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Информация о конце ссылки
    /// </summary>
    public class LinkDefinitionEndRole : IdentifiableObject, ILinkDefinitionEndRole
    {
        /// <summary>
        /// Роль в связи
        /// </summary>
        public RoleInLinkDefinition Role { get; set; }
    }
}
