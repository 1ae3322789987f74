using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// PropertyItem
    /// Свойство объекта-кандидата на объединение
    /// </summary>
    public class JoinPropertyItem : PropertyValueItem, IJoinPropertyItem
    {
        /// <summary>
        /// Подлежит ли заполнению/обновлению при объединении
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
