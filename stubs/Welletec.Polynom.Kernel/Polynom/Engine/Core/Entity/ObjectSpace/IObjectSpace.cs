// Stand-in for the catalogue engine: the session of a storage (its objects, subscriptions and modes). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Core.Entity.ObjectSpace
{
    /// <summary>
    /// A session of a storage: the manager of its objects, its subscriptions and its exclusive mode.
    /// </summary>
    public interface IObjectSpace
    {
        IDriver Driver { get; }

        IStorageInfo StorageInfo { get; }

        ICoreObjectManager CoreObjectManager { get; }

        ISubscriptionsManager SubscriptionsManager { get; }

        bool IsExclusiveMode { get; }

        /// <summary> Takes the storage in exclusive mode; refused while another session holds it. </summary>
        void BeginExclusiveMode();

        void EndExclusiveMode();

        /// <summary> Makes this an administration session, which holds the storage in exclusive mode. </summary>
        void BeginAdministrationSession();
    }
}
