namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Результат транзакции.
/// </summary>
public enum TransactionRecordsGroupResult
{
    Undefined = 0,
    Commited = 1,
    RolledBack = 2
}
