using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;
using Welletec.Polynom.Engine.Core.Interfaces;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model
{
    /// <summary>
    /// Система уведомлений.
    /// </summary>
    public class NotificationSystem : ModelObject, INotificationSystem
    {
        private readonly INotificationsModelRegistry _registry;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="data">Делегат для данных контейнера <see cref="NotificationSystemData"/>.</param>
        /// <param name="subscriptionsManager">Управляет всеми подписчиками и издателями.</param>
        /// <param name="registry">Коллекция фабрик и регистров для создания контейнеров данных и делегирования данных контейнера.</param>
        public NotificationSystem(INotificationSystemData data,
            ISubscriptionsManager subscriptionsManager,
            INotificationsModelRegistry registry)
            : base(data, subscriptionsManager, registry)
        {
            _registry = registry;
        }

        /// <inheritdoc/>
        public INotificationSystemData Data
        {
            get
            {
                return (INotificationSystemData)base.Data;
            }
        }

        /// <inheritdoc/>
        public IMailNotificationSystem MailNotificationSystem
        {
            get
            {
                // Each access builds a new model wrapper over the stored channel data, so cached
                // members such as IsGlobalEnabled start fresh each time.
                return _registry.ModelObjectsFactory.CreateMailNotificationSystem(Data.MailNotificationSystem);
            }
        }

        /// <inheritdoc/>
        public IToastNotificationSystem ToastNotificationSystem
        {
            get
            {
                return _registry.ModelObjectsFactory.CreateToastNotificationSystem(Data.ToastNotificationSystem);
            }
        }

        /// <inheritdoc/>
        public NotificationTypes NotificationTypes
        {
            get
            {
                return Data.NotificationTypes;
            }

            set
            {
                Data.NotificationTypes = value;
            }
        }

        /// <inheritdoc/>
        protected override void ProcessMemberChangedEvent(string memberName)
        {
            //обработка именования событий и вызова необходима для связки этого класса-модели данных с ViewModel  
            //в VM подписчиками этих событий являются свойства ViewModel, что позволяет получать оповещения об те изменения свойств классов моделей данных, что не поддерживают моделирование или напрямую не связаны с VM.
            //в этом обработчике не надо писать ничего кроме вызова событий. Разумеется, только если ViewModel поддерживает синхронизацию данных с моделью.
            //Все остальные действия по изменению данных связанных свойств - в обработчиках свойств модели. 

            base.ProcessMemberChangedEvent(memberName);
            // Only NotificationTypes is forwarded as a property change; other member names reach
            // only the base handler.
            if (memberName == nameof(NotificationTypes))
                OnPropertyChanged(nameof(NotificationTypes));
        }

        /// <inheritdoc/>
        public void Notify(NotificationMessage message, INotificationOwner notifierOwner, IToastMessagesPublisher publisher)
        {
            // Email goes first but only starts a background send, so the pop-up channel is not
            // delayed by SMTP work; a synchronous exception here would stop the pop-up from being
            // shown.
            MailNotificationSystem.Notify(message,notifierOwner);
            ToastNotificationSystem.Notify(message, notifierOwner,publisher);
        }
    }
}
