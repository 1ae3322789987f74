/*
 * Declares RabbitMQ settings on top of the general broker configuration: a settable virtual host
 * and SSL switch, a read-only SSL configuration role and a CheckConnection operation.
 * CheckConnection is tagged Unsafe and returns a bool.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRabbitMqConfiguration: IBrokerConfiguration, IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        [MetaMemberType(MemberTypes.Attribute)]
        System.String VirtualHost { get; set; }

        [MetaMemberType(MemberTypes.Attribute)]
        System.Boolean UseSsl { get; set; }

        [MetaMemberType(MemberTypes.Role)]
        ISslConfiguration SslConfiguration { get; }

        /// <summary>
        /// This wrapper comes from the Security extensions model under ExternalAuthorizations, not
        /// from the Properties model.
        /// </summary>
        Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IRabbitMqConfiguration WrapperRabbitMqConfiguration { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        System.Boolean CheckConnection();
    }
}
