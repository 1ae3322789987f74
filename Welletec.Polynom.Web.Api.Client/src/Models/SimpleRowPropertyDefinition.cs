using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <summary>
  ///   Представляет определение простого свойства заполняемой таблицы.
  /// </summary>
  public class SimpleRowPropertyDefinition : RowPropertyDefinition, ISimpleRowPropertyDefinition
  {
  }
}
