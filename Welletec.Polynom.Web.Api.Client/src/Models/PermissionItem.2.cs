namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Право для данной роли или должности и разрешение или запрет на это право
    /// </summary>
    public class PermissionItem : AccessControlObject, IPermissionItem
    {
        #region Public Properties

        /// <summary>
        /// Право
        /// </summary>
        public IIdentifiableObject Permission { get; set; }

        /// <summary>
        /// Роль
        /// </summary>
        public IRole Role { get; set; }

        /// <summary>
        /// Признак того, есть право или нет
        /// </summary>
        public bool? Value { get; set; }

        #endregion Public Properties
    }
}
