using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос с идентификатором объекта
/// </summary>
public class IdentifierRequest : WebApiRequest, IIdentifierRequest
{
    public int ObjectId { get; set; }
    public IdentifiableObjectType TypeId { get; set; }

    /// <summary>
    /// Запрос с пустым идентификатором (0, None); каждое чтение создаёт новый объект
    /// </summary>
    public static IdentifierRequest DefaultIdentifier => new() { ObjectId = 0, TypeId = IdentifiableObjectType.None };

    /// <summary>
    /// Создать запрос по идентификатору объекта
    /// </summary>
    public static IdentifierRequest Create(IIdentifiableObject identifier) =>
        new() { ObjectId = identifier.ObjectId, TypeId = identifier.TypeId };
}
