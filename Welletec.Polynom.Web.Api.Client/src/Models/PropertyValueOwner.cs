using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Владелец значения свойства
    /// </summary>
    public class PropertyValueOwner : AccessControlObject, IPropertyValueOwner
    {
    }
}
