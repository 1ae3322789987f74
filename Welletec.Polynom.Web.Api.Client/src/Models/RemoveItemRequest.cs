using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос удаления значения перечисления
    /// </summary>
    public class RemoveItemRequest : WebApiRequest, IRemoveItemRequest
    {
        #region Свойства
        #region public
        /// <summary>
        /// Значение перечисления Bool
        /// </summary>
        public bool? BoolValue { get; set; }

        /// <summary>
        /// Значение перечисления Double
        /// </summary>
        public double? DoubleValue { get; set; }

        /// <summary>
        /// Идентификатор удаляемой записи
        /// </summary>
        public IIdentifiableObject Identifier { get; set; }

        /// <summary>
        /// Значение перечисления Int
        /// </summary>
        public int? IntegerValue { get; set; }

        /// <summary>
        /// Значение перечисления String
        /// </summary>
        public string StringValue { get; set; }
        #endregion
        #endregion
    }
}
