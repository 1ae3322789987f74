using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания определения связи
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateLinkDefinitionRequest))]
public interface ICreateLinkDefinitionRequest : IWebApiRequest
{
    /// <summary>
    /// Наименование начала связи
    /// </summary>
    string SourceName { get; set; }
    /// <summary>
    /// Наименование конца связи
    /// </summary>
    string DestinationName { get; set; }
    /// <summary>
    /// Группа определений связей, в которой создается определение
    /// </summary>
    IIdentifiableObject ParentLinkDefGroup { get; set; }
}
