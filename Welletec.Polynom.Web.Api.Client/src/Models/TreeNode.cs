namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System;

    using Welletec.Polynom.Web.Api.Client.Enums;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Модель древа
    /// </summary>
    public class TreeNode : NamedObject, ITreeNode
    {
        /// <inheritdoc/>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }

        /// <inheritdoc/>
        public AccessRights AccessRight { get; set; } = AccessRights.Read;

        /// <inheritdoc/>
        public bool FilterConditionApply { get; set; }

        /// <inheritdoc/>
        public int IconCode { get; set; }

        /// <inheritdoc/>
        public int? IconColor { get; set; }

        /// <inheritdoc/>
        public bool IsSystemObject { get; set; }

        /// <inheritdoc/>
        public bool Leaf { get; set; }

        /// <inheritdoc/>
        public string Location { get; set; } = string.Empty;

        /// <inheritdoc/>
        public IAccessControlObject NodeObject { get; set; }

        /// <inheritdoc/>
        public IAccessControlObject Parent { get; set; }
    }
}
