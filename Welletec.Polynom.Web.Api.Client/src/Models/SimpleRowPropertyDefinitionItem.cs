using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <summary>
  ///   Представляет вариант заполняемой таблицы.
  /// </summary>
  public class SimpleRowPropertyDefinitionItem : RowPropertyDefinitionItem, ISimpleRowPropertyDefinitionItem
  {
    /// <summary>
    ///   Возвращает или задает значение варианта заполняемой таблицы.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Значение по умолчанию - пустая строка ("").
    ///   </para>
    /// </remarks>
    public string Value { get; set; } = string.Empty;
  }
}
