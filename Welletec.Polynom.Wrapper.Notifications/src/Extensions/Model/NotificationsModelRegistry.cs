using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Extensions;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Tools.Log;
using System.Collections.Generic;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model
{
    /// <summary>
    /// Коллекция фабрик и регистров для создания контейнеров данных модуля и контрактных объектов.
    /// </summary>
    public class NotificationsModelRegistry : ModelRegistry, INotificationsModelRegistry
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="objectManager">Контролер контейнеров данных.</param>
        /// <param name="factory">Фабрика для создания контрактных объектов.</param>
        /// <param name="commonModelRegistry">Коллекция фабрик и регистров для создания контейнеров данных и контрактных объектов модуля Common.Extensions, от которого зависит модуль Notification.</param>
        public NotificationsModelRegistry(ICoreObjectManager objectManager,
            INotificationsModelFactory factory, ICommonModelRegistry commonModelRegistry
            ) : base(factory, objectManager)
        {
            _objectManager = objectManager;
            ModelObjectsFactory = factory;
            CommonModelRegistry = commonModelRegistry;
        }

        private readonly ICoreObjectManager _objectManager;
        /// <summary>
        /// Фабрика для создания контрактных объектов.
        /// </summary>
        public INotificationsModelFactory ModelObjectsFactory { get; }

        /// <summary>
        /// Коллекция фабрик и регистров для создания контейнеров данных и контрактных объектов модуля Common.Extensions, от которого зависит модуль Notification.
        /// </summary>
        public ICommonModelRegistry CommonModelRegistry { get; }

        #region Создание объектов и коллекций моделей данных

        /// <inheritdoc/>
        public IMailNotificationSystem CreateMailNotificationSystem(INotificationSystem notificationSystem)
        {
            // The new data container is linked to the parent through the "NotificationSystem"
            // creation parameter, which must match the data class's member name.
            var parameters = new Dictionary<string, object>
            {
                {"NotificationSystem", notificationSystem.Data}
            };
            // In-memory storage: the created channel data lives only as long as the object manager
            // holds it.
            var data = _objectManager.Create<MailNotificationSystemData>(CoreObjectStorageType.InMemory, parameters);
            return ModelObjectsFactory.CreateMailNotificationSystem(data);
        }

        /// <inheritdoc/>
        public IToastNotificationSystem CreateToastNotificationSystem(INotificationSystem notificationSystem)
        {
            var parameters = new Dictionary<string, object>
            {
                {"NotificationSystem", notificationSystem.Data}
            };
            var data = _objectManager.Create<ToastNotificationSystemData>(CoreObjectStorageType.InMemory, parameters);
            return ModelObjectsFactory.CreateToastNotificationSystem(data);
        }

        #endregion
        #region Получение singleton объектов и коллекций моделей данных 

        /// <inheritdoc/>
        public INotificationSystem NotificationSystem
        {
            get
            {
                // Each read wraps the single NotificationSystemData instance in a new model
                // object, so callers should not rely on getting the same reference back.
                var data = _objectManager.Instance<NotificationSystemData>();
                return ModelObjectsFactory.CreateNotificationSystem(data);
            }
        }


        #endregion

        /// <summary>
        /// Created on first use and reused afterwards; all lost-email records go to the logger with
        /// this name.
        /// </summary>
        private DotNetLogger _emailNotificationLogger = null;

        /// <inheritdoc/>
        public Logger EmailNotificationLogger => _emailNotificationLogger ?? (_emailNotificationLogger = new DotNetLogger("-LostEmailNotifications-"));
    }
}
