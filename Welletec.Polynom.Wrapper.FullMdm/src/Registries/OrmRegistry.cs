/*
 * Creates database drivers, object spaces and database tools by passing arguments on to engine
 * factories. There are two object-space paths. The general one uses default session info. The
 * full-text one builds a named session in multiserver concurrency mode, refuses to open while the
 * database is in exclusive mode, and returns the object space already in an administration
 * session.
 */
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Engine;
using Welletec.Polynom.Engine.Core.Entity.ObjectSpace;
using Welletec.Polynom.Engine.Orm;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.StorageService;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    public class OrmRegistry : IOrmRegistry
    {
        /// <summary>
        /// This overload takes the provider as text and the next one as a DbmsTypes value; both
        /// pass the same connection arguments on unchanged.
        /// </summary>
        public IDriver CreateDriver(string providerType, string dataSource, int port, string initialCatalog, bool integratedSecurity, string userId, string password, string schemaName)
        {
            return Welletec.Polynom.Engine.Orm.DriverFactory.Create(providerType, dataSource, port, initialCatalog, integratedSecurity, userId, password, schemaName);
        }

        public IDriver CreateDriver(DbmsTypes providerType, string dataSource, int port, string initialCatalog, bool integratedSecurity, string userId, string password, string schemaName)
        {
            return DriverFactory.Create(providerType, dataSource, port, initialCatalog, integratedSecurity, userId, password, schemaName);
        }

        public IObjectSpace CreateObjectSpace(IDriver driver, IRunTimeModelManager modelManager, bool isAdministrationSession = false)
        {
            // A new id generator per call, so object spaces made here do not share one;
            // isAdministrationSession is not read.
            var objectIdGenerator = new ObjectIdGenerator();
            return ObjectSpaceFactory.Create(driver, SessionInfoFactory.Create(), modelManager, objectIdGenerator, false);
        }

        public IDatabaseTools CreateDatabaseTools(IDriver driver)
        {
            return DatabaseToolsFactory.Create(driver);
        }

        public IObjectSpace CreateObjectSpaceFullText(IDriver driver)
        {
            var objectIdGenerator = new ObjectIdGenerator();
            // The session is identified by a fixed user name plus the current machine and process
            // names.
            var sessionInfo = SessionInfoFactory.Create(ConcurrencyMode.MultiserverMdm);
            sessionInfo.UserName = "FullTextManager";
            sessionInfo.MachineName = System.Environment.MachineName;
            sessionInfo.ProcessName = Welletec.Polynom.Common.Environment.ProcessName;
            var modelManager = DatabaseServiceFactory.CreateFullModelManager();
            // The exclusive-mode check runs against the database through a separate concurrency
            // manager before any object space exists, so an exclusive lock makes the call throw
            // without creating one.
            if (ConcurrencyManagerFactory.Create(driver, modelManager).IsExclusiveMode)
            {
                throw new Welletec.Polynom.Engine.Concurrency.Exceptions.ExclusiveStateConcurrencyException();
            }

            var objectSpace = ObjectSpaceFactory.Create(driver, sessionInfo, modelManager, objectIdGenerator, true);
            // Begun here so callers receive an object space already in an administration session.
            objectSpace.BeginAdministrationSession();
            return objectSpace;
        }
    }
}
