namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.Enums;

    ///<summary>
    ///Корневой объект журнала регистрации для решения.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IEventLogRoot : IRecordsGroup
    {
        ///<summary>
        ///Группы записей журнала.
        ///</summary>
        IModelCollection<ISessionRecordsGroup> SessionRecordsGroups { get; }

        ///<summary>
        ///Включена ли запись в журнал.
        ///</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsLoggingEnabled
        {
            // Both logging flags share the same summary but are separate settable attributes; this
            // interface does not link IsLoggingEnabled to IsLoggingEnabledGlobal, so setting one
            // does not imply a value for the other.
            get;
            set;
        }

        ///<summary>
        ///Включена ли запись в журнал.
        ///</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsLoggingEnabledGlobal
        {
            // This is the second logging switch, independent of IsLoggingEnabled at the interface
            // level. Callers that must check whether records are written should read both flags
            // rather than assume one overrides the other.
            get;
            set;
        }

        ///<summary>
        ///Включена ли автоматическая очистка журнала регистрации.
        ///</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsAutoClearEnabled
        {
            // This flag only says whether automatic clearing is on. The retention length is kept
            // separately in AutoClearHistoryStorageTimeInDays, and ClearLog stays callable
            // whatever this flag holds.
            get;
            set;
        }

        ///<summary>
        ///Хранение истории сбора данных, дней.
        ///</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int AutoClearHistoryStorageTimeInDays
        {
            // The value is a count of whole days, as the name and summary state. The int type
            // allows zero and negative values, and nothing in this interface rejects them, so a
            // range check belongs to the implementation or the caller. For example, 30 means
            // thirty days of stored history.
            get;
            // The setter is exposed as a plain attribute. It is not marked as an unsafe operation,
            // unlike ClearLog and AddRecord, so generated code may assign it freely.
            set;
        }

        /// <summary>
        /// Обертка корневого объекта журнала регистрации.
        /// </summary>
        new Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventLogRoot WrapperEventLogRoot { get; }

        /// <summary>
        /// Создает новую группу записей.
        /// </summary>
        /// <param name="moduleName">Название модуля.</param>
        /// <param name="machineName">Имя хоста.</param>
        /// <param name="user">Пользователь.</param>
        /// <param name="openingDateTime">Дата и время открытия.</param>
        /// <param name="closingDateTime">Дата и время закрытия.</param>
        /// <param name="result">Результат изменения.</param>
        /// <returns>Cоздает новую группу записей.</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        ISessionRecordsGroup AddSessionRecordsGroupDirectly(string moduleName, string machineName, IUser user, System.DateTime openingDateTime, System.DateTime closingDateTime, SessionRecordsGroupResult result);

        /// <summary>
        /// Добавляет новую запись.
        /// </summary>
        /// <param name="message">Текст сообщения записи.</param>
        /// <param name="type">Тип записи.</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddRecord(string message, EventRecordType type);

        /// <summary>
        /// Добавляет новую запись.
        /// </summary>
        /// <param name="message">Текст сообщения записи.</param>
        /// <param name="type">Тип записи.</param>
        /// <param name="apiObject">Объект, о котором сделана запись.</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddRecord(string message, EventRecordType type, IApiObject apiObject);

        /// <summary>
        /// Очищает журнал регистрации.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void ClearLog();

        /// <summary>
        /// Ищет записи журнала, в которых сообщение содержит указанную строку.
        /// </summary>
        /// <param name="message">Строка для поиска.</param>
        /// <returns>Найденные записи.</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IModelCollection<IEventRecord> FindEventRecordsContainsMessage(string message);

        /// <summary>
        /// Ищет записи журнала, в которых сообщение содержит указанную строку за определённый период.
        /// </summary>
        /// <param name="message">Строка для поиска.</param>
        /// <param name="startDateTime">Дата/время начала интервала.</param>
        /// <param name="finishDateTime">Дата/время конца интервала.</param>
        /// <returns>Найденные записи.</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IModelCollection<IEventRecord> FindEventRecordsContainsMessage(string message, System.DateTime startDateTime, System.DateTime finishDateTime);
    }
}
