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
    /// Создать запрос по идентификатору объекта
    /// </summary>
    public static IdentifierRequest Create(IIdentifiableObject identifier) =>
        new() { ObjectId = identifier.ObjectId, TypeId = identifier.TypeId };
}
