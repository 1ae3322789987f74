using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Базовый объект-справочник.<br/>
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBaseCatalog : ILocateableApiObject, IAbleToHaveId, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable,
        IAbleToHaveName
    {
        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog { get; }
    }
}
