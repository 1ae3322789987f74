using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Объект с абсолютным кодом.<br/>
    /// <c>AbsoluteCode</c> - это неизменяемый атрибут объекта (тип атрибута <c>string</c>).
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IAbsoluteCodeableApiObject : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Абсолютный код объекта.
        /// </summary>
        string AbsoluteCode { get; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject { get; }
    }
}
