using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запись события журнала событий.
    /// </summary>
	public class EventRecord : NamedObject, IEventRecord
    {
        /// <summary>
        /// Код иконки.
        /// </summary>
        public int IconCode { get; set; }

        /// <summary>
        /// Цвет иконки.
        /// </summary>
        public int? IconColor { get; set; }

        /// <summary>
        /// Объект события.
        /// </summary>
        public ILoggedObject? LoggedObject { get; set; }

        /// <summary>
        /// Объект события.
        /// </summary>
        public ILoggedObject Reference { get; set; } = default!;

        /// <summary>
        /// Время события.
        /// </summary>
        public DateTime DateTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Результат выполнения команды.
        /// </summary>
        public TransactionRecordsGroupResult Result { get; set; }

        /// <summary>
        /// Тип записи события.
        /// </summary>
        public EventRecordTypes Type { get; set; }

        /// <summary>
        /// Пользователь, инициировавший событие.
        /// </summary>
        public IUser User { get; set; } = default!;

        /// <summary>
        /// Содержит первые 512 байт описания.
        /// </summary>
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Устаревшее свойство. Используйте свойство AccessRight.
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
