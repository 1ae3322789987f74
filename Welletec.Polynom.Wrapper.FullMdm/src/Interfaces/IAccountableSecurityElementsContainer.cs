using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Объект — структурная единица, объединяющая в себя множество экземпляров безопасности процессов и визирования бизнес-процессов.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IAccountableSecurityElementsContainer : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Объект, которому принадлежит данная структурная единица.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IAccountableSecurityElementsContainerOwner AccountableSecurityElementsContainerOwner { get; }

        /// <summary>
        /// Коллекция объектов экземпляра безопасности процессов и визирования бизнес-процессов, связанных с данной структурной единицей.
        /// </summary>
        IModelCollection<ISecurityElement> SecurityElements { get; }

        /// <summary>
        /// Признак блокировки на редактирование.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsReadOnly { get; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainer 
            WrapperAccountableSecurityElementsContainer { get; }

        /// <summary>
        /// Метод добавления объекта-экземпляра безопасности (процессов и визирования) в коллекцию <c>SecurityElements</c>.
        /// </summary>
        /// <param name="securityElement">Объект, добавляемый в коллекцию.</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool AddSecurityElement(ISecurityElement securityElement);

        /// <summary>
        /// Метод удаления объекта-экземпляра безопасности (процессов и визирования) из коллекции <c>SecurityElements</c>.
        /// </summary>
        /// <param name="securityElement">Объект, удаляемый из коллекции.</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool RemoveSecurityElement(ISecurityElement securityElement);

        /// <summary>
        /// Метод, позволяющий определить, можно ли добавить объект-экземпляр безопасности (процессов и визирования) в коллекцию <c>SecurityElements</c>.
        /// </summary>
        /// <param name="securityElement">Объект, добавляемый в коллекцию.</param>
        bool CanAddSecurityElement(ISecurityElement securityElement);

        /// <summary>
        /// Метод, позволяющий определить, можно ли удалить объект-экземпляр безопасности (процессов и визирования) из коллекции <c>SecurityElements</c>.
        /// </summary>
        /// <param name="securityElement">Объект, удаляемый из коллекции.</param>
        bool CanRemoveSecurityElement(ISecurityElement securityElement);
    }
}
