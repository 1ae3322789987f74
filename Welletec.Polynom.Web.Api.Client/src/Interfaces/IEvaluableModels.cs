using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Request to evaluate a formula for one property of one owner. All three references are nullable
/// and none is checked on the client.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EvaluatePropertyFormulaRequest))]
public interface IEvaluatePropertyFormulaRequest : IWebApiRequest
{
  /// <summary>
  /// Ссылка вычисляемое свойство
  /// </summary>
  IIdentifiableObject? ConceptPropertySource { get; set; }

  /// <summary>
  /// Идентификатор формулы <see cref="IFormula.Id"/>
  /// </summary>
  IIdentifiableObject? Formula { get; set; }

  /// <summary>
  /// Объект владелец вычисляемого свойства
  /// </summary>
  IIdentifiableObject? PropertyOwner { get; set; }
}

#endregion

#region Подклассы IIdentifiableObject

/// <summary>
/// Evaluation state of a property. AppointedFormula is the formula assigned; Formula is the one
/// actually used, and the two may differ.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EvaluationPropertyInfoRef))]
public interface IEvaluationPropertyInfoRef : IAccessControlObject
{
  /// <summary>
  /// Определяет ссылку на формулу, назначенную для вычисления свойства
  /// </summary>
  INamedObject? AppointedFormula { get; set; }

  /// <summary>
  /// Возникшая при вычислении ошибка
  /// </summary>
  string? EvaluationErrorMessage { get; set; }

  /// <summary>
  /// Определяет режим расчета 
  /// </summary>
  EvaluationMode EvaluationMode { get; set; }

  /// <summary>
  /// Определяет ссылку на формулу, по которой вычислено свойство
  /// </summary>
  INamedObject? Formula { get; set; }

  /// <summary>
  /// Использовалось ли фактическое значение свойства во время вычисления. В противном случае - значение было взято из активной спецификации.
  /// </summary>
  bool UsePropertyValue { get; set; }
}
#endregion
