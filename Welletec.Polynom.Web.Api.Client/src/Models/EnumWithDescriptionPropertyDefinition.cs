using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Определение свойства с типом перечисление.
    /// </summary>
    public class EnumWithDescriptionPropertyDefinition : RowPropertyDefinition, IEnumWithDescriptionPropertyDefinition
    {
    }
}
