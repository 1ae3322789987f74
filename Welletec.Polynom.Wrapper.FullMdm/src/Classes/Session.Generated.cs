using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Globalization;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Класс-представление сессии
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Session : ApiObject, ISession
    {
        /// <summary>
        /// Set on the first Dispose call and never cleared.
        /// </summary>
        private bool _disposed;

        private ISessionMetadata _metadata;

        /// <summary>
        /// The identifier and Guid are supplied by the caller and are not checked here. Every other
        /// member reads from or writes to the shared Registry, so all objects built on the same
        /// registry share its state, including exclusivity and language. Setting Language to a name
        /// CultureInfo does not know throws, and setting it to null throws.
        /// </summary>
        public Session(IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, ApiObjectIdentifier identifier, Guid id)
        : base(subscriptionsManager, objectIdMapper, registry)
        {
            Identifier = identifier;
            Id = id;
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id { get; }

        /// <summary>
        /// The storage the session is open on, as the one who opened it described it.
        /// </summary>
        public Manual.SpecInterfaces.ISessionDefinition SessionDefinition { get; set; }

        /// <inheritdoc />
        public bool IsExclusive { get => Registry.IsExclusive; set => Registry.IsExclusive = value; }

        /// <summary>
        /// Признак, что сессия активна, иначе обрабатывается
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization), MetaMemberType(MemberTypes.Role)]
        public bool IsActive => ObjectState == ObjectState.Alive;

        /// <summary>
        /// A session lives from its creation until it is disposed.
        /// </summary>
        public override ObjectState ObjectState => _disposed ? ObjectState.Undefined : ObjectState.Alive;

        /// <summary>
        /// Объекты, находящиеся в сессии
        /// </summary>
        public ISessionObjects Objects => Registry.SessionObjects;

        /// <summary>
        /// Менеджер разрешений
        /// </summary>
        public ISecurityManager SecurityManager => Registry.SecurityManager;

        /// <summary>
        /// Модуль хранения файлов
        /// </summary>
        public IStorage Storage => Registry.Storage;

        /// <summary>
        /// Полно-текстовый индекс
        /// </summary>
        public IFullTextIndex FullTextIndex => Registry.FullTextIndex;

        /// <summary>
        /// Метаданные сессии; создаются при первом обращении
        /// </summary>
        public ISessionMetadata Metadata => _metadata ??= new SessionMetadata(Registry.SubscriptionsManager, Registry.ObjectIdMapper, Registry);

        /// <summary>
        /// Язык текущего пользователя. Название языка локальной машины. Пример: "en-US", "ru-RU"
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization), MetaMemberType(MemberTypes.Role)]
        public string Language { get => Registry.CurrentCultureInfo?.Name ?? CultureInfo.DefaultThreadCurrentCulture?.Name ?? string.Empty; set => Registry.CurrentCultureInfo = new CultureInfo(value); }

        /// <summary>
        /// Создаёт задачу по загрузке полнотекстового индекса
        /// </summary>
        public IAsyncOperation LoadFullTextIndexAsync()
        {
            // Each call asks the registry for a new operation, so calling it twice gives two
            // separate load operations.
            return Registry.AsyncOperationRegistry.CreateLoadFullTextIndexAsyncOperation();
        }

        /// <summary>
        /// Событие, сигнализирующее о закрытии сессии
        /// </summary>
        public event EventHandler? Closed;

        /// <summary>
        /// Событие, сигнализирующее о возникновении критической ошибки
        /// </summary>
        public event EventHandler? Faulted;

        /// <inheritdoc cref="IDisposable"/>
        public void Dispose()
        {
            // A repeated Dispose call does nothing, so Dispose can be called any number of times.
            if (_disposed)
            {
                return;
            }
            
            _disposed = true;
        }

        /// <inheritdoc />
        public void Close()
        {
            // A closed session is not closed again, so Closed is raised once.
            if (_disposed)
            {
                return;
            }

            Closed?.Invoke(this, EventArgs.Empty);
            Dispose();
        }
    }
}
