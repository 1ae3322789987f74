using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Экземпляр связи
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkInstance))]
  public interface ILinkInstance : IHaveId, IPropertyValueOwner
  {
    /// <summary>
    /// Связь со стороны, противоположной источнику
    /// </summary>
    ILink? DestinationLink { get; set; }

    /// <summary>
    /// Объект, противоположный источнику, к которому относится данная связь.
    /// </summary>
    IIdentifiableObject? DestinationLinkableItem { get; set; }

    /// <summary>
    /// Связь со стороны источника
    /// </summary>
    ILink? SourceLink { get; set; }

    /// <summary>
    /// Объект-источник, к которому относится данная связь.
    /// </summary>
    IIdentifiableObject? SourceLinkableItem { get; set; }
  }
}
