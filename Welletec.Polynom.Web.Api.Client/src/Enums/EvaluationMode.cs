namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Режим выбора состояний.
/// </summary>
public enum EvaluationMode
{
    /// <summary>
    /// Нет состояний.
    /// </summary>
    None = 0,

    /// <summary>
    /// Выбор состояния из одного критерия.
    /// </summary>
    Single = 1,

    /// <summary>
    /// Выбор состояния из группы критериев.
    /// </summary>
    Group = 2,
    PredefinedFormula = 3,
    SingleFormula = 4,
    OwnFormula = 5,

    /// <summary>
    /// Значение свойства задано явно.
    /// </summary>
    Value = 6,

    /// <summary>
    /// Значение свойства вычисляется по формуле.
    /// </summary>
    Formula = 7,

    /// <summary>
    /// Значение свойства вычисляется функцией.
    /// </summary>
    Function = 8,

    /// <summary>
    /// Значение свойства наследуется.
    /// </summary>
    Inherited = 9
}
