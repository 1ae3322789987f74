using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Свойство типа изображение
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ImagePropertyValue))]
  public interface IImagePropertyValue : IRawPropertyValue
  {
    /// <summary>Файл изображения (byte[])</summary>
    byte[]? Body { get; set; }
  }
}
