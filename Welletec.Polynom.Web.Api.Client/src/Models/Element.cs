using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс представляет объект типа "Элемент"
    /// </summary>
    public class Element : ClassifiableObject, IElement
    {
        #region Properties
        /// <inheritdoc cref="IElement.Applicability"/>
        public Applicability Applicability { get; set; } = Applicability.Allowed;

        /// <inheritdoc cref="IElement.IsAssortmentInstancesOwner"/>
        public bool IsAssortmentInstancesOwner { get; set; }

        /// <inheritdoc cref="IElement.IsMaterial"/>
        public bool IsMaterial { get; set; }

        /// <inheritdoc/>
        public string Id { get; set; } = string.Empty;

        /// <inheritdoc/>
        public IIdentifiableObject? OwnerGroup { get; set; }
        #endregion Properties
    }
}
