namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.Classes;
    using Welletec.Polynom.Wrapper.FullMdm.Enums;

    ///<summary>
    ///Запись в журнале регистрации.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IEventRecord : IApiObject
    {
        /// <summary>
        /// Текст сообщения.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Message { get; }

        /// <summary>
        /// Тип записи.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        EventRecordType Type { get; }

        /// <summary>
        /// Дата и время записи.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        DateTime DateTime { get; }

        /// <summary>
        /// Объект, о котором сделана запись.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IApiObject LoggedObject { get; }

        /// <summary>
        /// Идентификатор объекта, о котором сделана запись.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        ApiObjectIdentifier LoggedObjectId { get; }

        /// <summary>
        /// Ссылка на транзакцию, в рамках которой есть запись.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IReference Reference { get; }

        /// <summary>
        /// Пользователь.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IUser User { get; }

        /// <summary>
        /// Результат.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        TransactionRecordsGroupResult Result { get; }

        /// <summary>
        /// Обертка записи в журнале регистрации.
        /// </summary>
        new Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventRecord WrapperEventRecord { get; }
    }
}
