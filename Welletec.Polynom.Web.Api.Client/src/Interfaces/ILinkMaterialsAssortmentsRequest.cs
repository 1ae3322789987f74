using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Входные данные запроса на связывание материалов и сортаментов в выбранных спецификациях
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkMaterialsAssortmentsRequest))]
  public interface ILinkMaterialsAssortmentsRequest : ILinkElementsRequest
  {
    /// <summary>
    /// Объект типа Документ (не конструкторская спецификация), элементы которого необходимо связать
    /// </summary>
    IIdentifiableObject Document { get; set; }
  }
}
