using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Роль вершины определения связи
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkDefinitionEndRole))]
  public interface ILinkDefinitionEndRole : IIdentifiableObject
  {
    /// <summary>
    /// Роль определения
    /// [0...4] ReadWrite = 0, OnlyRead = 1, Exclusive = 2, OnlyCreatedByClassification = 3, OneEntry = 4
    /// </summary>
    RoleInLinkDefinition Role { get; set; }
  }
}
