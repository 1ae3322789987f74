using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Ответ, представляющий собой структуру со значением имени класса, его описанием и юникодом картинки аватара.
    /// </summary>
	public class GetClassInfoResponse: IGetClassInfoResponse
    {
        /// <summary>
        /// Описание класса в UTF-8.
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// Изображение.
        /// </summary>
        public IImagePropertyValue? Image { get; set; }

        /// <summary>
        /// Имя класса в UTF-8.
        /// </summary>
        public string? Name { get; set; }
    }
}
