using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для события узлов "Журнала событий".
    /// </summary>
	public class EventLogTreeRequest : WebApiRequest, IEventLogTreeRequest
    {
        /// <summary>
        /// Параметры фильтрации узлов.
        /// </summary>
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

        /// <summary>
        /// Строка фильтрации событий по описанию. По умолчанию фильтрация не производится.
        /// </summary>
        public string? FilterString { get; set; }

        /// <summary>
        /// Выбранный промежуток времени от (дата/время, начиная с которой загружаются события). По умолчанию без ограничения, события загружаются от самого первого в журнале.
        /// </summary>
        public ulong? From { get; set; }

        /// <summary>
        /// Для дочернего узла разрыва (например, EventLogBreakTreeNode) указывает, нужно ли обновить журнал событий (удалить записи за период "свежести" и загрузить их снова).
        /// </summary>
        public bool Refresh { get; set; }

        /// <summary>
        /// Выбранный промежуток времени до (дата/время, на котором график останавливается). По умолчанию без ограничения, события загружаются до последнего в журнале.
        /// </summary>
        public ulong? To { get; set; }
    }
}
