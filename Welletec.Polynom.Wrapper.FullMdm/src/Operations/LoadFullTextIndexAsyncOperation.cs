/*
 * Opens the full-text index and reports its loading progress. Execute returns at once if the
 * search engine registry is initialized and already has an active full-text manager. Otherwise it
 * takes an active manager if one exists, or asks the registry to load one. It then polls the
 * manager's Busy flag about every millisecond, copying Percent into Current against a Max of 100.
 * In a finally block it always marks the manager Initialized, even after an abort or an exception.
 */
using System.Threading;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations
{
    /// <summary>
    /// Асинхронная операция открытия полнотекстового индекса
    /// </summary>
    public class LoadFullTextIndexAsyncOperation : AsyncOperation<IFullTextIndex>
    {
        /// <summary>
        /// Lock object owned by this instance, held around each read of the registry's full-text
        /// manager.
        /// </summary>
        private readonly object _locker = new object();

        /// <summary>
        /// Инициализация экземпляра класса <see cref="LoadFullTextIndexAsyncOperation"/>
        /// </summary>
        /// <param name="subscriptionsManager">менеджер подписок</param>
        /// <param name="objectIdMapper">Маппер идентификаторов</param>
        /// <param name="registry">Мини логическая модель</param>
        public LoadFullTextIndexAsyncOperation(ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : 
            base(ObjectType.LoadFullTextIndexAsyncOperation, subscriptionsManager, objectIdMapper, registry)
        {
        
        }

        /// <summary>
        /// Выполнить операцию
        /// </summary>
        public override void Execute()
        {
            FullTextManager fullTextManager;
            lock (_locker)
            {
                ISearchEngineRegistry searchEngineRegistry = Registry.SearchEngineRegistry;
                // If the index is already initialized and active there is nothing to load, so
                // progress is never set.
                if (searchEngineRegistry != null && searchEngineRegistry.Initialized)
                {
                    FullTextManager localFullTextManager = searchEngineRegistry.FullTextManager;
                    if (localFullTextManager != null && localFullTextManager.IsActive)
                        return;
                }
            }
            lock (_locker)
            {
                // Reached when the registry is not yet initialized or its manager is inactive; an
                // active manager is reused rather than loaded a second time.
                FullTextManager localFullTextManager = Registry.SearchEngineRegistry.FullTextManager;
                if (localFullTextManager != null && localFullTextManager.IsActive)
                {
                    fullTextManager = Registry.SearchEngineRegistry.FullTextManager;
                }
                else
                    fullTextManager = Registry.SearchEngineRegistry.LoadFullTextManager();
            }

            // Percent is treated as a value from 0 to 100, matching this Max.
            Max = 100;
            Current = 0;
            try
            {
                while (fullTextManager.Busy)
                {
                    if (Aborted)
                        return;
                    // A short sleep keeps the polling loop from spinning a core while the manager
                    // is busy.
                    Thread.Sleep(1);
                    Current = fullTextManager.Percent;
                    OnSwitch();
                }
            }
            finally
            {
                // Runs on every exit from the polling loop, including an abort return, so the
                // manager is marked Initialized even when loading did not finish.
                fullTextManager.Initialized = true;
            }
        }
    }
}
