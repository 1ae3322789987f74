namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Операции простого условия поиска.
/// Условие передаёт операцию числом (<see cref="Interfaces.ISimpleConditionRequest.Operation"/>),
/// поэтому операции заданы константами.
/// </summary>
public static class ConditionOperation
{
    /// <summary>
    /// Совпадение с образцом (код операции сравнения строк Match).
    /// </summary>
    public const int Like = 9;
}
