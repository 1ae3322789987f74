using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс-обертка для входного параметра метода вебапи ActionInvoker/createViewpointWithValues
    /// </summary>
    public class CreateViewpointWithValuesRequest : WebApiRequest, ICreateViewpointWithValuesRequest
    {
        #region Properties
        /// <inheritdoc/>
        public IAblePropertyValuesRequest Values { get; set; } = null!;

        /// <inheritdoc/>
        public List<IIdentifiableObject> AddedOwnConcepts { get; set; } = new();

        /// <inheritdoc/>
        public List<IPropertyValueItem> Properties { get; set; } = new();

        /// <inheritdoc/>
        public IIdentifiableObject ViewpointGroup { get; set; } = null!;
        #endregion Properties
    }
}
