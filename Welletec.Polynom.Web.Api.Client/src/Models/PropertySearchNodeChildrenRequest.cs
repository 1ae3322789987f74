using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос дочерних элементов узла
    /// </summary>
    public class PropertySearchNodeChildrenRequest : PropertySearchTreeRequest, IPropertySearchNodeChildrenRequest
    {
        #region Свойства
        #region public
        /// <summary>
        /// Конечный индекс в списке элементов.
        /// Индексация начинается с 0.
        /// </summary>
        public int EndIndex { get; set; }

        /// <summary>
        /// Объект узла
        /// </summary>
        public IIdentifiableObject NodeObject { get; set; }

        /// <summary>
        /// Начальный индекс в списке элементов.
        /// Индексация начинается с 0.
        /// </summary>
        public int StartIndex { get; set; }
        #endregion
        #endregion
    }
}
