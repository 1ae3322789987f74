using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс соответствует входному параметру метода вебапи Action/deleteElement.
/// Класс адаптирован для сериализации.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteElementRequest))]
public interface IDeleteElementRequest : IDeleteRequest
{
    bool DeleteWithViewpoints { get; set; }
}
