using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на удаление списка значений свойств у объекта, владеющего значениями.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveManyOwnPropertiesRequest))]
public interface IRemoveManyOwnPropertiesRequest : IRemoveManyRequest
{
    /// <summary>
    /// Объект, владеющий списком свойств.
    /// </summary>
    IIdentifiableObject Owner { get; set; }
}
