/*
 * Exposes a RabbitMQ broker configuration from the security model as an API object. The
 * constructor stores the wrapped configuration, subscribes to it at cache-invalidator priority and
 * sets an identifier. After that, every attribute, role and lifecycle member reads from or writes
 * through to that stored object.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
internal sealed partial class RabbitMqConfiguration : BrokerConfiguration, IRabbitMqConfiguration
{
    public RabbitMqConfiguration(Wrapper.Security.Extensions.Model.ExternalAuthorizations.IRabbitMqConfiguration wrapperRabbitMqConfiguration, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(wrapperRabbitMqConfiguration, registry, subscriptionsManager, objectIdMapper)
    {
        // The wrapped object is stored first because the subscription and the identifier both read
        // it through WrapperRabbitMqConfiguration.
        WrapperRabbitMqConfiguration = wrapperRabbitMqConfiguration;
        MainPropertySubscriber.SubscribeTo(WrapperRabbitMqConfiguration,
            new SubscriptionInfo(subscriptionPriority: SubscriptionPriority.CacheInvalidator),
            SubscriptionMode.OneToOne);
        // Identifier is assigned only when Enums.ObjectType has a member named exactly
        // RabbitMqConfiguration. Otherwise TryParse returns false and this constructor leaves
        // Identifier untouched.
        if (Enum.TryParse("RabbitMqConfiguration", out Enums.ObjectType type))
        {
            Identifier = new ApiObjectIdentifier(type, WrapperRabbitMqConfiguration.ObjectId);
        }
    }

    public override Enums.ObjectStorageType WrapperStorageType => WrapperRabbitMqConfiguration.StorageType.ToObjectStorageType();
    public override bool WrapperWriteAccess => WrapperRabbitMqConfiguration.WriteAccess;

    [MetaMemberType(Attributes.MemberTypes.Attribute)]
    public string VirtualHost
    {
        get => WrapperRabbitMqConfiguration.VirtualHost;
        // The setter writes straight into the wrapped object, and this class keeps no copy of the
        // value.
        set => WrapperRabbitMqConfiguration.VirtualHost = value;
    }
    [MetaMemberType(Attributes.MemberTypes.Attribute)]
    public bool UseSsl
    {
        get => WrapperRabbitMqConfiguration.UseSsl;
        set => WrapperRabbitMqConfiguration.UseSsl = value;
    }
    /// <summary>
    /// On every read the registry factory is asked again for a wrapper around the wrapped SSL
    /// configuration. The result is null when the factory's object does not implement
    /// ISslConfiguration.
    /// </summary>
    [MetaMemberType(Attributes.MemberTypes.Role)]
    public ISslConfiguration? SslConfiguration => Registry.Factory.Create(WrapperRabbitMqConfiguration.SslConfiguration) as ISslConfiguration;

    public Wrapper.Security.Extensions.Model.ExternalAuthorizations.IRabbitMqConfiguration WrapperRabbitMqConfiguration { get; }
    public Wrapper.Security.Extensions.Model.ExternalAuthorizations.IBrokerConfiguration WrapperBrokerConfiguration => WrapperRabbitMqConfiguration;
    /// <summary>
    /// Returns false when the wrapped object does not implement IAbleToDie, as well as when it
    /// reports itself not alive.
    /// </summary>
    public override bool WrapperIsAlive() => (WrapperRabbitMqConfiguration as Common.Extensions.Model.IAbleToDie)?.IsAlive ?? false;
    public override void WrapperSignAllDerived()
    {
        // Base signing runs first. The wrapped object is then signed only if it implements
        // IModelObject.
        base.WrapperSignAllDerived();
        (WrapperRabbitMqConfiguration as Common.Extensions.Model.IModelObject)?.SignAllDerived();
    }
}
