using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Объект, содержащий конфигурацию подключения к брокеру сообщений.<br/>
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBrokerConfiguration : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Хост.<br/>
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Host { get; set; }

        /// <summary>
        /// Логин подключения.<br/>
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Login { get; set; }

        /// <summary>
        /// Пароль подключения.<br/>
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Password { get; set; }

        /// <summary>
        /// Порт.<br/>
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int Port { get; set; }

        /// <summary>
        /// Имя очереди.<br/>
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string QueueName { get; set; }
        
        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IBrokerConfiguration WrapperBrokerConfiguration { get; }

    }
}
