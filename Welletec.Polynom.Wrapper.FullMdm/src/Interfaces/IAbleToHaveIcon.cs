using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Объект, имеющий настраиваемую иконку.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToHaveIcon : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Код иконки (<c>IconCode</c>), хранится в виде атрибута объекта с типом <c>int</c>.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int IconCode { get; set; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon WrapperAbleToHaveIcon { get; }
    }
}
