/*
 * Extends the timed records group with an icon, a name, two result values and an optional user.
 * Polymorphic serialization falls back to this base type for any unregistered derived type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// DTO объекта транзакции истории изменений объектов системы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TransactionRecordsGroup))]
public interface ITransactionRecordsGroup : ITimedRecordsGroup, IHaveIcon, IHaveName
{
    TransactionRecordsGroupResult Result { get; set; }
    TransactionRecordsGroupResult TransactionResult { get; set; }
    /// <summary>
    /// Nullable, so a group may come without a user.
    /// </summary>
    IUser? User { get; set; }
}
