using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения информации о колонках таблицы.
    /// </summary>
	public class GetColumnsInfoRequest : IGetColumnsInfoRequest
    {
        /// <summary>
        /// Объект ссылаться, на котором хранит ссылку к искомой таблице.
        /// </summary>
        public IIdentifiableObject Group { get; set; } = default!;
    }
}
