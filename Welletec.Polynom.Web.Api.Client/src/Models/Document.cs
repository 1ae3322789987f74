using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс представляет объект типа "Документ"
    /// </summary>
    public class Document : ClassifiableObject, IDocument
    {
        #region Properties
        /// <inheritdoc/>
        public Applicability Applicability { get; set; } = Applicability.Allowed;
        /// <inheritdoc/>
        public List<IFile> Files { get; set; } = new();

        /// <inheritdoc/>
        public string Id { get; set; } = string.Empty;

        /// <inheritdoc/>
        public INamedObject? OwnerGroup { get; set; }
        #endregion Properties
    }
}
