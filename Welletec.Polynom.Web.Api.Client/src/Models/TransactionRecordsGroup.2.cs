using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// DTO объекта транзакции истории изменений объектов системы
/// </summary>
public class TransactionRecordsGroup : TimedRecordsGroup, ITransactionRecordsGroup
{
    /// <summary>
    /// Название группы записи
    /// </summary>
    public new string Name { get; set; } = string.Empty;
       
    /// <summary>
    /// Код иконки
    /// </summary>
    public int IconCode { get; set; }

    /// <summary>
    /// ARGB-представление цвета иконки
    /// </summary>
    public int? IconColor { get; set; }

    /// <summary>
    /// Результат транзакции
    /// </summary>
    public TransactionRecordsGroupResult Result { get; set; }

    /// <inheritdoc/>
    public TransactionRecordsGroupResult TransactionResult { get; set; }

    /// <summary>
    /// Пользователь инициировавший транзакцию
    /// </summary>
    public IUser? User { get; set; }
}
