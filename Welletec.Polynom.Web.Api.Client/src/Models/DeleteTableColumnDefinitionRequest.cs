using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс, соответствующий входному параметру вебапи контроллера Action метода deleteTableColumnDefinition
    /// </summary>
    public class DeleteTableColumnDefinitionRequest : IDeleteTableColumnDefinitionRequest
    {
        #region Properties
        /// <inheritdoc/>
        public IIdentifiableObject StructureItem { get; set; } = null!;

        /// <inheritdoc/>
        public IIdentifiableObject TableColumnDefinition { get; set; } = null!;
        #endregion Properties
    }
}
