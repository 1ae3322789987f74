using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс соответствует входному параметру метода вебапи Action/deleteElement, deleteLabel, deleteMeasureUnit, deleteProperty.
/// Класс адаптирован для сериализации.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteRequest))]
public interface IDeleteRequest : IIdentifierRequest
{
}
