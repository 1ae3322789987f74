using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс - обертка для выходного параметра метода Вебапи ActionInvoker/deleteManyClassifiableGroups|deleteManyElements|deleteManyMeasureUnits|deleteManyProperties
    /// </summary>
    public class DeleteManyResponse : IDeleteManyResponse
    {
        #region Properties
        /// <inheritdoc/>
        public List<INamedObject> ObjectsDeleteDenied { get; set; } = new();

        /// <inheritdoc/>
        public List<IIdentifiableObject> ObjectsNotFound { get; set; } = new();
        #endregion Properties
    }
}
