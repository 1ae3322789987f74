using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Настраиваемое свойство с типом Дата-время
    /// </summary>
    public class DateTimePropertyDefinition : PropertyDefinition, IDateTimePropertyDefinition
    {
    }
}
