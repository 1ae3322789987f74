using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Вершина определения связи
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(LinkDefinitionEnd))]
  public interface ILinkDefinitionEnd : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveCode, IHaveAbsoluteCode
  {
    /// <summary>
    /// Признак агрегации: true - по переходу могут быть добавлены эксземпляры связи; false - нет
    /// </summary>
    bool Aggregate { get; set; }

    /// <summary>
    /// Определение связи
    /// </summary>
    IIdentifiableObject? Definition { get; set; }

    /// <summary>
    /// Полное имя вершины для описания полного перехода по связи
    /// </summary>
    string FullName { get; set; }

    /// <summary>
    /// Признак множественного вхождения связи
    /// </summary>
    bool IsMultiple { get; set; }

    /// <summary>
    /// Кратность определения связи: для элемента - элемент и элемент в связи, для конструкции - конструкция и вхождение связи
    /// </summary>
    LinkEndMultiplicity Multiplicity { get; set; }

    /// <summary>
    /// Противоположный конец определения
    /// </summary>
    IIdentifiableObject? OtherEnd { get; set; }

    /// <summary>
    /// Сокращение, по которому можно сослаться на имя связи
    /// </summary>
    string RefersAs { get; set; }

    /// <summary>
    /// Сокращенное наименование вершины
    /// </summary>
    string ShortName { get; set; }
  }
}
