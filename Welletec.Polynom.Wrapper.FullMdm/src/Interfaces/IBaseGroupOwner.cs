using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Владелец базовых групп.<br/>
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBaseGroupOwner : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner { get; }
    }
}
