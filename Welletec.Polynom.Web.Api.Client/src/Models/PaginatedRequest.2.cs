namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Базовая модель запроса на получение страницы с данными.
    /// </summary>
    public class PaginatedRequest : WebApiRequest, IPaginatedRequest
    {
        #region Public Properties

        /// <summary>
        /// Номер страницы данных.
        /// </summary>
        /// <remarks>Если указать 0, то в ответ будут возвращены все данные.</remarks>
        public int PageNumber { get; set; }

        /// <summary>
        /// Количество элементов в странице.
        /// </summary>
        public int PageSize { get; set; }

        #endregion Public Properties
    }
}
