using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Узел дерева событий.
    /// </summary>
	public class EventLogTreeNode : TreeNode, IEventLogTreeNode
    {
        /// <summary>
        /// Дата и время события.
        /// </summary>
        public DateTime? DateTime { get; set; }
        /// <summary>
        /// Ссылка на объект, связанный с событием.
        /// </summary>
        public ILoggedObject? Reference { get; set; }
        /// <summary>
        /// Имя пользователя.
        /// </summary>
        public string? UserName { get; set; }
    }
}
