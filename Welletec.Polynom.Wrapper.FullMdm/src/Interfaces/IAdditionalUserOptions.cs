using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Дополнительные настройки пользователя.<br/>
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    [System.Obsolete("Became obsolete in version 24")]
    public interface IAdditionalUserOptions : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {

        /// <summary>
        /// Настройки пользователя для справочников.
        /// </summary>
        [System.Obsolete("Became obsolete in version 24")]
        IModelCollection<IUserOptionsForRestrictedList> UserOptionsForRestrictedLists { get; }

        /// <summary>
        /// Признак тиражирования полных прав в настройки пользователя на все справочники данного типа.<br/>
        /// </summary>
        [System.Obsolete("Became obsolete in version 24")]
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsSuitableForAllRestrictedLists { get; set; }

        /// <summary>
        /// Признак тиражирования ограниченного доступа "только чтение" в настройки пользователя на все справочники данного типа.<br/>
        /// </summary>
        [System.Obsolete("Became obsolete in version 24")]
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsWithoutAllRestrictedLists { get; set; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions WrapperUserOptions { get; }
    }
}
