// Stand-in for the catalogue engine: the in-memory session of a storage. Not the real engine.
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Entity.Object;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Core.Entity.ObjectSpace
{
    /// <summary>
    /// A session of a storage held in memory: its objects, its subscriptions, and its share of the storage's
    /// exclusive mode.
    /// </summary>
    public class InMemoryObjectSpace : IObjectSpace
    {
        private readonly ConcurrencyManager _concurrencyManager;

        public InMemoryObjectSpace(IDriver driver, ISessionInfo sessionInfo, IRunTimeModelManager modelManager, IObjectIdGenerator objectIdGenerator)
        {
            Driver = driver;
            CoreObjectManager = new CoreObjectManager(modelManager, objectIdGenerator);
            _concurrencyManager = new ConcurrencyManager(driver);
        }

        public IDriver Driver { get; }

        public IStorageInfo StorageInfo => Driver;

        public ICoreObjectManager CoreObjectManager { get; }

        public ISubscriptionsManager SubscriptionsManager { get; } = new SubscriptionsManager();

        public bool IsExclusiveMode => _concurrencyManager.IsHeldBy(this);

        public void BeginExclusiveMode()
        {
            _concurrencyManager.Take(this);
        }

        public void EndExclusiveMode()
        {
            _concurrencyManager.Release(this);
        }

        public void BeginAdministrationSession()
        {
            BeginExclusiveMode();
        }
    }
}
