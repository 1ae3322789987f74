using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Lookup by absolute code. The code may be made of several fragments, as in "ticket/12345".
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetByAbsoluteCodeRequest))]
public interface IGetByAbsoluteCodeRequest : IWebApiRequest
{
  /// <summary>
  /// Абсолютный код задания. Код может состоять из нескольких фрагментов, кодирующих индекс объекта.
  /// Например "ticket/12345"
  /// </summary>
  string AbsoluteCode { get; set; }
}

/// <summary>
/// Looks up a concept property source by its code within the given concept.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetByCodeConceptPropertySourceRequest))]
public interface IGetByCodeConceptPropertySourceRequest : IWebApiRequest
{
  /// <summary>
  /// Код определения-источника
  /// </summary>
  string Code { get; set; }

  /// <summary>
  /// Искомый контракт
  /// </summary>
  IIdentifiableObject? Concept { get; set; }
}
#endregion
