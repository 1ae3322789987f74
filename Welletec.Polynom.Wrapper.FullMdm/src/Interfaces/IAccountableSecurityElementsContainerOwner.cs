using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Объект, к которому привязан контейнер экземпляров безопасности процессов и визирования бизнес-процессов.<br/>
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IAccountableSecurityElementsContainerOwner : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Контейнер, к которому привязан объект.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IAccountableSecurityElementsContainer Container { get; }
        
        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainerOwner 
            WrapperAccountableSecurityElementsContainerOwner { get; }
    }
}
