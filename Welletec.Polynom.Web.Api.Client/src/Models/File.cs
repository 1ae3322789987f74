using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс "Файл".
    /// </summary>
    public class File : NamedObject, IFile
    {
        /// <summary>
        /// Дата создания файла.
        /// </summary>
        public DateTime CreationDate { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Расширение файла.
        /// </summary>
        public string? Extension { get; set; }

        /// <summary>
        /// Владелец файла.
        /// </summary>
        public IIdentifiableObject? FilesOwner { get; set; }

        /// <summary>
        /// Идентификатор файла.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Дата модификации файла.
        /// </summary>
        public DateTime ModificationDate { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Размер файла.
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// Устаревшее свойство. Используйте свойство AccessRight.
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
