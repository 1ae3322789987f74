using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Выбор разрешения роли
    /// </summary>
    public class PermissionItem : AccessControlObject, IPermissionItem
    {
        /// <inheritdoc />
        public IIdentifiableObject Permission { get; set; }

        /// <inheritdoc />
        public IRole Role { get; set; }

        /// <inheritdoc />
        public bool? Value { get; set; }
    }
}
