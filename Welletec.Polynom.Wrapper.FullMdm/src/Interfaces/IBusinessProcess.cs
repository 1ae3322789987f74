using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Бизнес-процесс
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBusinessProcess : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcess WrapperBusinessProcess { get; }

        /// <summary>
        /// Контекст, к которому привязан данный бизнес-процесс.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IBusinessProcessContext Context { get; }

        /// <summary>
        /// Стартовое событие схемы бизнес-процесса.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IStartEvent StartEvent { get; }

        /// <summary>
        /// Финишное событие схемы бизнес-процесса.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IFinishEvent FinishEvent { get; }

        /// <summary>
        /// Текущий узел бизнес-процесса.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IBusinessProcessItem CurrentNode { get; set; }

        /// <summary>
        /// Коллекция дорожек бизнес-процесса.<br/>
        /// </summary>
        IModelCollection<ILane> Lanes { get; }
    }
}
