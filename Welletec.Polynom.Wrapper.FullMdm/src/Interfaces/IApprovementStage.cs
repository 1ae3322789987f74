using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Этап визирования бизнес-процесса.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IApprovementStage : IAccountableSecurityElementsContainerOwner, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable,
        IAbleToHaveChangeableName, IAbleToHaveName,
        IDeleteableApiObject
    {
        /// <summary>
        /// Признак блокировки на редактирование.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsReadOnly { get; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IApprovementStage
            WrapperApprovementStage { get; }
    }
}
