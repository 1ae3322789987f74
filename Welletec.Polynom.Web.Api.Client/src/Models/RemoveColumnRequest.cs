using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
	/// <summary>
	/// Запрос на удаление колонки
	/// </summary>
	public class RemoveColumnRequest : WebApiRequest, IRemoveColumnRequest
    {
		#region Свойства
		#region public
		/// <summary>
		/// Идентификатор входящей колонки
		/// </summary>
		public IIdentifiableObject ColumnIdentifier { get; set; }

		/// <summary>
		/// Идентификатор
		/// </summary>
		public IIdentifiableObject Identifier { get; set; }
		#endregion
		#endregion
	}
}
