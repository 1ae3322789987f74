using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <summary>
  /// Unlike SimpleCondition, this has no Contract or LinkDefinitionEnd but adds Enabled. Enabled
  /// defaults to false, so a newly built condition is inactive until it is switched on. Operation
  /// and Options are raw ints that default to 0, and every object reference stays null unless
  /// assigned.
  /// </summary>
  public class SimpleConditionRequest : WebApiRequest, ISimpleConditionRequest
  {
    /// <summary>
    ///   Инициализирует новый экземпляр класса <see cref="SimpleConditionRequest"/>.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Все свойства устанавливаются в значения по умолчанию.
    ///   </para>
    /// </remarks>
    public SimpleConditionRequest()
    {
    }

    /// <summary>
    ///   Возвращает или задает значение идентификатора определения свойства, или <see langword="null"/>, если оно не задано.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Значение по умолчанию - <see langword="null"/>.
    ///   </para>
    /// </remarks>
    public IIdentifiableObject? Definition { get; set; }

    /// <summary>
    ///   Возвращает или задает значение, указывающее на то, является ли условие активным.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Значение по умолчанию - <see langword="false"/>.
    ///   </para>
    /// </remarks>
    public bool Enabled { get; set; }

    /// <summary>
    ///   Возвращает или задает значение оператора условия.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Значение по умолчанию - 0.
    ///   </para>
    /// </remarks>
    public int Operation { get; set; }

    /// <summary>
    ///   Возвращает или задает значение интерпретации операнда условия.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Значение по умолчанию - 0.
    ///   </para>
    /// </remarks>
    public int Options { get; set; }

    /// <summary>
    ///   Возвращает или задает значение идентификатора признака поиска элемента целевого сложного условия, или <see langword="null"/>, если оно не задано.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Значение по умолчанию - <see langword="null"/>.
    ///   </para>
    /// </remarks>
    public IIdentifiableObject? SearchConditionTargetQualifier { get; set; }

    /// <summary>
    ///   Возвращает или задает значение идентификатора значения свойства, или <see langword="null"/>, если оно не задано.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Значение по умолчанию - <see langword="null"/>.
    ///   </para>
    /// </remarks>
    public IIdentifiableObject? Value { get; set; }
  }
}
