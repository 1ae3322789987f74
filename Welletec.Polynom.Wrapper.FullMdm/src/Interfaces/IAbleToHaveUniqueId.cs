using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Объект, имеющий настраиваемый пользовательский идентификатор.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToHaveUniqueId : IAbleToHaveId, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Пользовательский идентификатор (<c>UniqueId</c>), хранится в виде атрибута объекта с типом <c>string</c>.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string UniqueId { get; set; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveUniqueId WrapperAbleToHaveUniqueId { get; }
    }
}
