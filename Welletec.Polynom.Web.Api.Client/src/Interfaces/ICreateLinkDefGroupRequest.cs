using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания группы определений связей
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateLinkDefGroupRequest))]
public interface ICreateLinkDefGroupRequest : IWebApiRequest
{
    /// <summary>
    /// Наименование группы
    /// </summary>
    string Name { get; set; }
    /// <summary>
    /// Родительская группа определений связей
    /// </summary>
    IIdentifiableObject ParentLinkDefGroup { get; set; }
}
