using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Элемент перечисления.
    /// </summary>
    public class EnumPropertyDefinitionItem : SimpleRowPropertyDefinitionItem, IEnumPropertyDefinitionItem
    {
    }
}
