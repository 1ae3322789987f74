using System.ComponentModel;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Представляет базовый api-интерфейс, реализуемый объектами-обертками wrapper.
    /// </summary>
    public interface IApiObject : IApiEntity, INotifyPropertyChanged, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Способ хранения объекта.
        /// </summary>
        ObjectStorageType StorageType { get; }

        /// <summary>
        /// Возвращает флаг доступа на изменение объекта.
        /// </summary>
        bool WriteAccess { get; }
        new int ObjectId { get; }

        /// <summary>
        /// Состояние объекта.
        /// </summary>
        Welletec.Polynom.Engine.Common.Interfaces.ObjectState ObjectState { get; }

        /// <summary>
        /// Возвращает сообщение о защите объекта от изменения.
        /// </summary>
        /// <returns>Возвращает строку-сообщение.</returns>
        string GetProtectionMessage();

        /// <summary>
        /// Возвращает значение <c>true</c>, если объект существует.
        /// </summary>
        bool IsAlive();

        /// <summary>
        /// Выполняет подписание всех производных объектов.
        /// </summary>
        void SignAllDerived();

        /// <summary>
        /// Происходит после удаления объекта.
        /// </summary>
        event System.EventHandler Deleted;
    }
}
