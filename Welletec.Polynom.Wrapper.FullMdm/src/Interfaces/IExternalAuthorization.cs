namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations;

    ///<summary>
    ///Внешняя авторизация.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IExternalAuthorization : IApiObject
    {
        /// <summary>
        /// Использовать службу обмена сообщениями.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool Usage
        {
            // The only writable attributes here are Usage and Url. LastTimestamp and
            // SyncProcessState are read-only, so callers cannot reset the synchronization state
            // through this interface.
            get;
            set;
        }

        /// <summary>
        /// Дата и время синхронизации.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        DateTime LastTimestamp { get; }

        /// <summary>
        /// Признак, обозначающий состояние выполнения процесса синхронизации.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool SyncProcessState { get; }

        /// <summary>
        /// Конфигурация сервиса обмена сообщениями.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IBrokerConfiguration BrokerConfiguration { get; }

        /// <summary>
        /// Обертка внешней авторизации.
        /// </summary>
        new Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IExternalAuthorization WrapperExternalAuthorization { get; }

        /// <summary>
        /// Адрес.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Url
        {
            // The address is a plain string with no format constraint at this level. An empty or
            // malformed value is not rejected by the interface itself.
            get;
            set;
        }
    }
}
