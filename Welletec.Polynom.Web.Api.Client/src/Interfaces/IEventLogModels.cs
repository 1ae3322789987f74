using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Children of an event-log tree node. Per the existing note, only the events root and an object
/// are supported as ParentNodeObject.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EventLogNodeRequest))]
public interface IEventLogNodeRequest : IEventLogTreeRequest, IPaginatedRequest
{
  /// <summary>
  /// Объект - узел дерева, чьи дочерние объекты должны быть получены
  /// <para>Примечание: реализованы следующие типы объектов: корень событий и объект</para>
  /// </summary>
  IIdentifiableObject? ParentNodeObject { get; set; }
}
#endregion

#region Подклассы IIdentifiableObject
/// <summary>
/// Event log settings. AutoClearHistoryStorageTimeInDays only has effect while IsAutoClearEnabled
/// is true. IsLoggingEnabledGlobal reflects inherited settings, so it can differ from
/// IsLoggingEnabled.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EventLogRoot))]
public interface IEventLogRoot : IAccessControlObject
{
  /// <summary>
  /// Определяет количество дней, через которое автоматически очищаются записи о событиях.
  /// <para>Примечание: Параметр доступен только при соблюдении условия <see cref="IsAutoClearEnabled"/> = <see langword="True"/>.</para>
  /// </summary>
  int AutoClearHistoryStorageTimeInDays { get; set; }

  /// <summary>
  /// Определяет, включено ли автоматическое удаление записей о событиях. Управление записями регулируется настройкой <see cref="AutoClearHistoryStorageTimeInDays"/>.
  /// </summary>
  bool IsAutoClearEnabled { get; set; }

  /// <summary>
  /// Определяет, включен ли журнал событий
  /// </summary>
  bool IsLoggingEnabled { get; set; }

  /// <summary>
  /// Определяет, включен ли журнал событий глобально (с учетом настроек топового родителя, от которого наследуются настройки этой сущности)
  /// </summary>
  bool IsLoggingEnabledGlobal { get; set; }
}

/// <summary>
/// Tree node for an event. DateTime is nullable here, unlike IEventRecord.DateTime.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EventLogTreeNode))]
public interface IEventLogTreeNode : ITreeNode
{
  /// <summary>
  /// Определяет дату события
  /// </summary>
  DateTime? DateTime { get; set; }

  /// <summary>
  /// Ссылка на объект, к которому относится событие.
  /// <para>Примечание: могут быть реализованы следующие типы объектов: объект, файл и свойство.</para>
  /// </summary>
  ILoggedObject? Reference { get; set; }

  /// <summary>
  /// Определяет имя пользователя
  /// </summary>
  string? UserName { get; set; }
}

/// <summary>
/// From and To are unsigned numbers, not DateTime, so callers must convert dates themselves. Either
/// may be null to leave that bound open.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EventLogTreeRequest))]
public interface IEventLogTreeRequest : IWebApiRequest
{
  /// <summary>
  /// Опции фильтра дерева, в том числе <see cref="TreeFilterOptions.ShowForeignV6"/>
  /// </summary>
  TreeFilterOptions FilterOptions { get; set; }

  /// <summary>
  /// Строка фильтра
  /// </summary>
  string? FilterString { get; set; }

  /// <summary>
  /// Дата, с которой фильтруем в DataTimeOffset формате
  /// </summary>
  ulong? From { get; set; }

  /// <summary>
  /// Обновить
  /// </summary>
  bool Refresh { get; set; }

  /// <summary>
  /// Дата, по которую фильтруем, в DataTimeOffset формате
  /// </summary>
  ulong? To { get; set; }
}

/// <summary>
/// A single logged event. It exposes LoggedObject and Reference, both typed ILoggedObject.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EventRecord))]
public interface IEventRecord : IAccessControlObject, IHaveIcon, INamedObject
{
  /// <summary>
  /// Дата события события
  /// </summary>
  DateTime DateTime { get; set; }

  /// <summary>
  /// Ссылка на объект, к которому относится событие
  /// </summary>
  ILoggedObject? LoggedObject { get; set; }

  /// <summary>
  /// Сообщение события
  /// </summary>
  string? Message { get; set; }

  /// <summary>
  /// Ссылка на объект, к которому относится событие
  /// </summary>
  ILoggedObject? Reference { get; set; }

  /// <summary>
  /// Событие, произошло ли действие с объектом
  /// </summary>
  TransactionRecordsGroupResult Result { get; set; }

  /// <summary>
  /// Тип события
  /// </summary>
  EventRecordTypes Type { get; set; }

  /// <summary>
  /// Ссылка на пользователя
  /// </summary>
  IUser? User { get; set; }
}
#endregion
